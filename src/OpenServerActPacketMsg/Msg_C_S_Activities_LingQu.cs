/*
 * Claims one award. Both ints are required, so each request carries the activity and the award
 * index even when either is 0, written in tag order 1 then 2.
 */
namespace OpenServerActPacketMsg
{
    /// <summary>
    /// Claims the award nIndex (1-based) of activity nActId (msg 102).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_Activities_LingQu")]
    public class Msg_C_S_Activities_LingQu : global::ProtoBuf.IExtensible
    {
        private int _nActId;
        /// <summary>
        /// TwosComplement writes a plain varint, not zigzag, so a negative id would take ten bytes
        /// on the wire.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nActId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nActId
        {
            get { return _nActId; }
            set { _nActId = value; }
        }
        private int _nIndex;
        /// <summary>
        /// Tag 2; the wire layout goes by these tag numbers, not by the property names, so renaming
        /// is harmless but changing a tag is not.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nIndex
        {
            get { return _nIndex; }
            set { _nIndex = value; }
        }
        /// <summary>
        /// Keeps unknown fields read from a peer so protobuf-net can write them back out when the
        /// object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
