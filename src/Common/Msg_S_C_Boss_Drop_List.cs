/*
 * A protobuf-net reply whose field 1 repeats once per drop entry; deserializing appends each entry
 * to droplist in the order it arrives.
 */
namespace Common
{
    /// <summary>
    /// The drop list of a boss, the answer to Msg_C_S_Send_Boss_Id (window 10005, talk 9).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Boss_Drop_List")]
    public class Msg_S_C_Boss_Drop_List : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly and created up front, so droplist is never null: an empty drop list
        /// comes through as zero entries, and protobuf-net fills this same list rather than
        /// replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sBossDropList> _droplist = new global::System.Collections.Generic.List<sBossDropList>();
        [ProtoBuf.ProtoMember(1, Name = @"droplist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sBossDropList> droplist
        {
            get { return _droplist; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
