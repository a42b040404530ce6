/*
 * Server reply listing the level-reward rows, each an sLevelFuLiList with its level needs, items
 * and button state.
 */
namespace FuLiPackageMsg
{
    /// <summary>
    /// Level rewards (talk 61).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_LevelFuLi_Send_Item")]
    public class Msg_S_C_LevelFuLi_Send_Item : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Getter-only and created with the object, so callers can iterate it without a null check;
        /// an empty reply yields zero rows rather than null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sLevelFuLiList> _listLimit = new global::System.Collections.Generic.List<sLevelFuLiList>();
        [ProtoBuf.ProtoMember(1, Name = @"listLimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sLevelFuLiList> listLimit
        {
            get { return _listLimit; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
