/*
 * Server reply listing the companion's rune slots as sFuWenPosInfo rows at field 1.
 */
namespace FuWenMsg
{
    /// <summary>
    /// The companion's rune slots.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_FuWen_Pos_Info")]
    public class Msg_S_C_FuWen_Pos_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and never null; protobuf-net appends each slot row as it reads, so order
        /// follows the wire, and an empty reply gives an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sFuWenPosInfo> _fuwenPosList = new global::System.Collections.Generic.List<sFuWenPosInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"fuwenPosList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sFuWenPosInfo> fuwenPosList
        {
            get { return _fuwenPosList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
