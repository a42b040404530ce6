/*
 * Reply body of an open: a single required bool under tag 1.
 */
namespace QMRedPacketMsg
{
    /// <summary>
    /// The open result (talk 5).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S2C_RedPacket_Result")]
    public class Msg_S2C_RedPacket_Result : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Encoded as a varint 0 or 1. Because it is required, a false result is still sent
        /// explicitly rather than left out.
        /// </summary>
        private bool _bResult;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bResult
        {
            get { return _bResult; }
            set { _bResult = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
