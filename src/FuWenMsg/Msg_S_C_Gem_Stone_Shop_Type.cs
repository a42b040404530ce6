/*
 * Server message with a single int at field 1 naming a gem stone shop type.
 */
namespace FuWenMsg
{
    /// <summary>
    /// Which gem stone shop the rune panel opens.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Gem_Stone_Shop_Type")]
    public class Msg_S_C_Gem_Stone_Shop_Type : global::ProtoBuf.IExtensible
    {
        private int _nShopType;
        /// <summary>
        /// Required varint, so type 0 is sent; nothing here limits which values are valid.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nShopType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nShopType
        {
            get { return _nShopType; }
            set { _nShopType = value; }
        }
        /// <summary>
        /// Keeps unread fields, created on demand.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
