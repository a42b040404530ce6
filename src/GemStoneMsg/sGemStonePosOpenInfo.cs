/*
 * Pairs one equipment position with an unlock floor as two required varint fields. It is the entry
 * type of the list in Msg_S_C_Gem_Stone_Pos_Open_Info.
 */
namespace GemStoneMsg
{
    /// <summary>
    /// One equipment position and the tower floor (nOpenCengShu) that unlocks it.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sGemStonePosOpenInfo")]
    public class sGemStonePosOpenInfo : global::ProtoBuf.IExtensible
    {
        private int _nPos;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPos
        {
            get { return _nPos; }
            set { _nPos = value; }
        }
        /// <summary>
        /// Field 2 is a plain int with no range check, so a floor of 0 or below is kept as it
        /// arrives.
        /// </summary>
        private int _nOpenCengShu;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nOpenCengShu", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nOpenCengShu
        {
            get { return _nOpenCengShu; }
            set { _nOpenCengShu = value; }
        }
        /// <summary>
        /// Fields this class does not declare are kept here, so they survive being read and sent
        /// again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
