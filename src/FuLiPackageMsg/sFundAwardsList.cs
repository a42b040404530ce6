/*
 * One investment-plan reward row: vcoin amount, level and rebirth level needed, and a one-letter
 * state string, at fields 1 to 4.
 */
namespace FuLiPackageMsg
{
    /// <summary>
    /// One investment reward: vcoin given, the level (or rebirth level) it needs, and state (E: claimable, D: not yet, O: claimed).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sFundAwardsList")]
    public class sFundAwardsList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Amount of vcoin, a required varint.
        /// </summary>
        private int _nNum;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nNum
        {
            get { return _nNum; }
            set { _nNum = value; }
        }
        /// <summary>
        /// Both level needs are required, so each row carries both numbers even when one is 0.
        /// </summary>
        private int _nLevel;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLevel
        {
            get { return _nLevel; }
            set { _nLevel = value; }
        }
        private int _nRebornLevel;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nRebornLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nRebornLevel
        {
            get { return _nRebornLevel; }
            set { _nRebornLevel = value; }
        }
        /// <summary>
        /// State as a string starting empty, so a new row never holds null; sLevelFuLiList also has
        /// strBtn at field 4 but puts its level fields at 1 and 2, so the two layouts do not mix.
        /// </summary>
        private string _strBtn = "";
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"strBtn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strBtn
        {
            get { return _strBtn; }
            set { _strBtn = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
