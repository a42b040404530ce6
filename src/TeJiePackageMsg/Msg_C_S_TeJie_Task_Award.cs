/*
 * Carries a single required integer, nTask, as protobuf field 1 in plain varint form, so a
 * negative value takes ten bytes on the wire.
 */
namespace TeJiePackageMsg
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_TeJie_Task_Award")]
    public class Msg_C_S_TeJie_Task_Award : global::ProtoBuf.IExtensible
    {
        private int _nTask;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nTask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nTask
        {
            get { return _nTask; }
            set { _nTask = value; }
        }
        /// <summary>
        /// Created only when protobuf-net asks with createIfMissing true; a message read with no
        /// extra fields can leave it null.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
