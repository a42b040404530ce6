/*
 * One entry of Msg_S2C_Market_Answer_Extra_Info.lvList. strContent, under tag 1, is the caption
 * shown, and nType, under tag 2, is the number the filter stands for.
 */
namespace MarketMsg
{
    /// <summary>
    /// One level filter: its caption and the level type sent back in page requests.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sMarketLevelInfo")]
    public class sMarketLevelInfo : global::ProtoBuf.IExtensible
    {
        private string _strContent;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strContent
        {
            get { return _strContent; }
            set { _strContent = value; }
        }
        /// <summary>
        /// When this filter is picked, nType is the value to copy into
        /// Msg_C2S_Market_Notify_Main.nLevelType; the caption itself never goes back to the server.
        /// </summary>
        private int _nType;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
