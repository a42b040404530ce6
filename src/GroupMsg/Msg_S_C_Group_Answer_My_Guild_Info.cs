/*
 * Same layout as the friend reply, one repeated field 1 of sGroupCommonInfo entries; only its
 * contract name sets it apart.
 */
namespace GroupMsg
{
    /// <summary>
    /// The player's guild members that can be invited to a team.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Group_Answer_My_Guild_Info")]
    public class Msg_S_C_Group_Answer_My_Guild_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Decoding appends entries here; a reply with no members leaves the list empty rather than
        /// null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sGroupCommonInfo> _infoList = new global::System.Collections.Generic.List<sGroupCommonInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"infoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sGroupCommonInfo> infoList
        {
            get { return _infoList; }
        }
        /// <summary>
        /// Fields this class does not declare are kept here so they can be written out again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
