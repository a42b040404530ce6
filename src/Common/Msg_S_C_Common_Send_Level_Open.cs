/*
 * A protobuf-net message whose repeated field 1 becomes levelopenlist, one sLevelOpenInfo per
 * rule, appended in the order received.
 */
namespace Common
{
    /// <summary>
    /// The unlock rules of all features, sent once after login.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Common_Send_Level_Open")]
    public class Msg_S_C_Common_Send_Level_Open : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null: the list is built empty at construction and only filled by protobuf-net, so
        /// a message with no rules leaves it with zero entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sLevelOpenInfo> _levelopenlist = new global::System.Collections.Generic.List<sLevelOpenInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"levelopenlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sLevelOpenInfo> levelopenlist
        {
            get { return _levelopenlist; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
