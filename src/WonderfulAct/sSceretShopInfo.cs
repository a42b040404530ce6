/*
 * A secret-shop offer decoded by protobuf-net from nine required fields at tags 1 to 9. Each
 * property just wraps its backing field and takes any value the server sends. Tags 2 to 7 share
 * names and types with sLimitShopInfo. Tag 1, however, is a shop id rather than a slot, and tags 8
 * and 9 carry the count left and the bought state instead of an original price and a buy limit.
 */
namespace WonderfulAct
{
    /// <summary>
    /// One secret-shop offer: its shop id, the item, its price in a money type, how many are left,
    /// and whether it was bought.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sSceretShopInfo")]
    public class sSceretShopInfo : global::ProtoBuf.IExtensible
    {
        private int _nShopId;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nShopId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nShopId
        {
            get { return _nShopId; }
            set { _nShopId = value; }
        }
        private int _nItemID;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nItemID
        {
            get { return _nItemID; }
            set { _nItemID = value; }
        }
        private string _strItemName;
        /// <summary>
        /// The name arrives with the offer as text.
        /// </summary>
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
        private int _nBind;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"nBind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nBind
        {
            get { return _nBind; }
            set { _nBind = value; }
        }
        private int _nMoneyType;
        /// <summary>
        /// The currency of nPrice, as a raw number.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"nMoneyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMoneyType
        {
            get { return _nMoneyType; }
            set { _nMoneyType = value; }
        }
        private int _nPrice;
        /// <summary>
        /// TwosComplement writes the price as a plain varint, so a negative price would take ten
        /// bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"nPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPrice
        {
            get { return _nPrice; }
            set { _nPrice = value; }
        }
        private int _nLeftCount;
        /// <summary>
        /// The count left, as sent. A value of 0 is still written on the wire because IsRequired is
        /// set.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"nLeftCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLeftCount
        {
            get { return _nLeftCount; }
            set { _nLeftCount = value; }
        }
        private int _nBuyState;
        /// <summary>
        /// This is an int, not a bool, so the class accepts any number the server uses for the
        /// state.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"nBuyState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nBuyState
        {
            get { return _nBuyState; }
            set { _nBuyState = value; }
        }
        /// <summary>
        /// Fields the contract does not name are kept here, so rewriting the object keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
