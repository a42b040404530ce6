/*
 * Carries one growth-resource update as a protobuf-net message of four required fields, tagged 1
 * to 4 in declaration order. Each property only stores and returns its backing field. The
 * extension object keeps any fields read under tags this contract does not declare.
 */
namespace Common
{
    /// <summary>
    /// A change of a growth resource (nType 1 = reborn cultivation, 2 = cycle cultivation): the
    /// change, the new value and why it changed.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_ResUpdate")]
    public class Msg_S_C_ResUpdate : global::ProtoBuf.IExtensible
    {
        private long _nChangeVal;
        /// <summary>
        /// Tag 1 is a plain varint. IsRequired makes protobuf-net write it even when it is 0. A
        /// negative change such as -50 takes ten bytes on the wire, because TwosComplement does not
        /// zigzag-encode.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nChangeVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long nChangeVal
        {
            get { return _nChangeVal; }
            set { _nChangeVal = value; }
        }
        private long _nCurVal;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nCurVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long nCurVal
        {
            get { return _nCurVal; }
            set { _nCurVal = value; }
        }
        private int _nReason;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nReason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nReason
        {
            get { return _nReason; }
            set { _nReason = value; }
        }
        private int _nType;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
