/*
 * Server reply with one int naming the chest that was opened; its field 1 matches the request
 * Msg_C_S_Give_Award.
 */
namespace FuLiPackageMsg
{
    /// <summary>
    /// Daily activity (talk 72): chest nBoxId was opened.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Award_Success")]
    public class Msg_S_C_Award_Success : global::ProtoBuf.IExtensible
    {
        private int _nBoxId;
        /// <summary>
        /// Required, so protobuf-net writes field 1 even when the id is 0.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nBoxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nBoxId
        {
            get { return _nBoxId; }
            set { _nBoxId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
