/*
 * One entry of Msg_S2C_Market_Answer_Main.marketList, decoded from an embedded message. Its five
 * fields carry tags 1 to 5, and strMarketID is the key a buy request sends back.
 */
namespace MarketMsg
{
    /// <summary>
    /// One auction listing: its id, the item's type id, name and count, and the price in gold.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sMarketInfo")]
    public class sMarketInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// strMarketID is text, not a number, so compare it as a string and pass it to
        /// Msg_C2S_Market_Notify_Buy unchanged.
        /// </summary>
        private string _strMarketID;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strMarketID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strMarketID
        {
            get { return _strMarketID; }
            set { _strMarketID = value; }
        }
        /// <summary>
        /// nItemID is a type id, so two listings of the same item share it; only strMarketID tells
        /// them apart.
        /// </summary>
        private int _nItemID;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nItemID
        {
            get { return _nItemID; }
            set { _nItemID = value; }
        }
        private string _strItemName;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strItemName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strItemName
        {
            get { return _strItemName; }
            set { _strItemName = value; }
        }
        private int _nCount;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCount
        {
            get { return _nCount; }
            set { _nCount = value; }
        }
        /// <summary>
        /// nPrice is an int, so the largest price the message can carry is 2147483647 gold.
        /// </summary>
        private int _nPrice;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"nPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPrice
        {
            get { return _nPrice; }
            set { _nPrice = value; }
        }
        /// <summary>
        /// Unknown tags from the server are kept here, so a listing written again keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
