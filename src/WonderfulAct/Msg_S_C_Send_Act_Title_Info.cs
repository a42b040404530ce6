/*
 * A protobuf-net message from the server that carries the list of activity titles as repeated
 * field 1. The list has no setter, so protobuf-net adds to it in place; it is never null and stays
 * empty when no titles arrive.
 */
namespace WonderfulAct
{
    /// <summary>
    /// The titles of the running activities, one left button each.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Send_Act_Title_Info")]
    public class Msg_S_C_Send_Act_Title_Info : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<sActTitleInfo> _titlelist = new global::System.Collections.Generic.List<sActTitleInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"titlelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sActTitleInfo> titlelist
        {
            get { return _titlelist; }
        }
        /// <summary>
        /// Fields that this contract does not name are kept here, so reading and then rewriting the
        /// message keeps them. The object is created only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
