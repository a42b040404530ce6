/*
 * A reward entry mapped by protobuf-net. Its three int fields are tags 1 to 3, and those tag
 * numbers, not the property names, must match the server's message.
 */
namespace WonderfulAct
{
    /// <summary>
    /// One reward: item type id, count, and 1 when bound.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sActAward")]
    public class sActAward : global::ProtoBuf.IExtensible
    {
        private int _nItemId;
        /// <summary>
        /// Because IsRequired is set, the serializer writes this field even when it is 0.
        /// TwosComplement is a plain varint, so a negative id would take ten bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nItemId
        {
            get { return _nItemId; }
            set { _nItemId = value; }
        }
        private int _nCount;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCount
        {
            get { return _nCount; }
            set { _nCount = value; }
        }
        private int _nBind;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nBind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nBind
        {
            get { return _nBind; }
            set { _nBind = value; }
        }
        /// <summary>
        /// Keeps fields from the wire that this contract does not name, so they survive a round
        /// trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
