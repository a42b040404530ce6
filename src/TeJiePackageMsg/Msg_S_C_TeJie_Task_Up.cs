/*
 * Carries one sTaskInfo as required field 1, nested and length-prefixed, using the same sTaskInfo
 * layout as the list in Msg_S_C_TeJie_Task_Info.
 */
namespace TeJiePackageMsg
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_TeJie_Task_Up")]
    public class Msg_S_C_TeJie_Task_Up : global::ProtoBuf.IExtensible
    {
        private sTaskInfo _Task;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Task", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public sTaskInfo Task
        {
            get { return _Task; }
            set { _Task = value; }
        }
        /// <summary>
        /// Unknown fields read with this message are kept here for re-encoding.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
