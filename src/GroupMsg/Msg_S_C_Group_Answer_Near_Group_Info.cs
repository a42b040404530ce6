/*
 * A reply that lists nearby teams as repeated sGroupNearGroupInfo sub-messages. Unlike the player
 * entries of the other group replies, these carry member counts and a team id.
 */
namespace GroupMsg
{
    /// <summary>
    /// The teams near the player.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Group_Answer_Near_Group_Info")]
    public class Msg_S_C_Group_Answer_Near_Group_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Read-only and created up front; protobuf-net adds each decoded team to it in the order
        /// it arrives.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sGroupNearGroupInfo> _infoList = new global::System.Collections.Generic.List<sGroupNearGroupInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"infoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sGroupNearGroupInfo> infoList
        {
            get { return _infoList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
