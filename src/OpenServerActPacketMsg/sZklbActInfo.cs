/*
 * One day's discount gift: what it is called, what it costs, what it gives, a short note, and
 * whether it can be bought. The awards list is repeated and filled in place; the other four fields
 * are required and always written. Tag numbers, not these names, decide the wire layout, so
 * renaming a property is harmless but changing a tag is not.
 */
namespace OpenServerActPacketMsg
{
    /// <summary>
    /// One day's discount gift: its name, price in vcoin, awards, note, and button state (E: buyable, D: not yet, O: bought).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sZklbActInfo")]
    public class sZklbActInfo : global::ProtoBuf.IExtensible
    {
        private string _str_name = "";
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"str_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string str_name
        {
            get { return _str_name; }
            set { _str_name = value; }
        }
        private int _nPrice;
        /// <summary>
        /// Price in vcoin as a signed varint; a price of 0 is still written because the field is
        /// required.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPrice
        {
            get { return _nPrice; }
            set { _nPrice = value; }
        }
        private readonly global::System.Collections.Generic.List<sActAward> _listAward = new global::System.Collections.Generic.List<sActAward>();
        [ProtoBuf.ProtoMember(3, Name = @"listAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sActAward> listAward
        {
            get { return _listAward; }
        }
        private string _strDes_small = "";
        /// <summary>
        /// The short note shown with the gift.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"strDes_small", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strDes_small
        {
            get { return _strDes_small; }
            set { _strDes_small = value; }
        }
        private string _strButtonState = "";
        /// <summary>
        /// Only E marks a gift that can be bought now; D and O both mean no purchase, D because it
        /// is not yet open and O because it is already bought.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"strButtonState", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strButtonState
        {
            get { return _strButtonState; }
            set { _strButtonState = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
