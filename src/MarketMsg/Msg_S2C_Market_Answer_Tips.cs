/*
 * Server answer to Msg_C2S_Market_Notify_Tips. nType, under tag 1, names the kind asked, and
 * strTips, under tag 2, carries the text as a length-prefixed UTF-8 string.
 */
namespace MarketMsg
{
    /// <summary>
    /// The auction house's help text of kind nType.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S2C_Market_Answer_Tips")]
    public class Msg_S2C_Market_Answer_Tips : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matching nType against the kind that was requested tells which help text this is when
        /// several kinds have been asked.
        /// </summary>
        private int _nType;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        private string _strTips;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strTips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strTips
        {
            get { return _strTips; }
            set { _strTips = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
