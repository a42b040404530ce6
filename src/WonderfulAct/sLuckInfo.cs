/*
 * A prize-wheel slot as a protobuf-net message with a single required int at tag 1. The position
 * is whatever number the server sends, with no range check here.
 */
namespace WonderfulAct
{
    /// <summary>
    /// One slot of the prize wheel, by its position.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sLuckInfo")]
    public class sLuckInfo : global::ProtoBuf.IExtensible
    {
        private int _nPosId;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPosId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPosId
        {
            get { return _nPosId; }
            set { _nPosId = value; }
        }
        /// <summary>
        /// Unknown fields are held here rather than lost.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
