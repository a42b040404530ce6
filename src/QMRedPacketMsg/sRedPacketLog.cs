/*
 * One entry of a red packet's grab list: who grabbed and how much, as a required string and a
 * required int under tags 1 and 2.
 */
namespace QMRedPacketMsg
{
    /// <summary>
    /// One grab: the player and the vcoin got.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sRedPacketLog")]
    public class sRedPacketLog : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts empty, so a new instance never reads a null name.
        /// </summary>
        private string _strPlayerName = "";
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strPlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strPlayerName
        {
            get { return _strPlayerName; }
            set { _strPlayerName = value; }
        }
        /// <summary>
        /// Required, so a grab of 0 still appears with its amount written.
        /// </summary>
        private int _nMoney;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMoney
        {
            get { return _nMoney; }
            set { _nMoney = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
