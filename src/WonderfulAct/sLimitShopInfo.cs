/*
 * A limited-shop offer decoded by protobuf-net from nine required fields at tags 1 to 9. Each
 * property is a plain get/set over its backing field, so the object holds whatever the server
 * sent, with no checks. The tag numbers, not the property names or their order in the file, decide
 * how the bytes map to fields.
 */
namespace WonderfulAct
{
    /// <summary>
    /// One limited-shop offer: its slot, the item, its price and original price in a money type, and
    /// how many times it can still be bought.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sLimitShopInfo")]
    public class sLimitShopInfo : global::ProtoBuf.IExtensible
    {
        private int _nPos;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPos
        {
            get { return _nPos; }
            set { _nPos = value; }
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
        /// The item's name comes with the offer as a string, so showing it needs no lookup of the
        /// item definition.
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
        /// The money type is a raw number; nPrice and nOriginalPrice are both in that currency.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"nMoneyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMoneyType
        {
            get { return _nMoneyType; }
            set { _nMoneyType = value; }
        }
        private int _nPrice;
        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"nPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPrice
        {
            get { return _nPrice; }
            set { _nPrice = value; }
        }
        private int _nOriginalPrice;
        /// <summary>
        /// With nPrice 80 and nOriginalPrice 100, the offer costs 80% of the original, 20 less.
        /// Neither value is checked against the other.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"nOriginalPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nOriginalPrice
        {
            get { return _nOriginalPrice; }
            set { _nOriginalPrice = value; }
        }
        private int _nShopLimit;
        /// <summary>
        /// The number of times the offer can still be bought. A value of 0 is written on the wire
        /// like any other, since IsRequired is set.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"nShopLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nShopLimit
        {
            get { return _nShopLimit; }
            set { _nShopLimit = value; }
        }
        /// <summary>
        /// Holds unknown wire fields so that a rewrite keeps them. GetExtensionObject creates this
        /// only when called with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
