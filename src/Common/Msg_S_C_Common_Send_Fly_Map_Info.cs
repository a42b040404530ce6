/*
 * Deserialized by protobuf-net, which adds each repeated field-1 entry to mapList in wire order,
 * the order the menu lists the maps.
 */
namespace Common
{
    /// <summary>
    /// The maps the teleport menu offers, in menu order.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Common_Send_Fly_Map_Info")]
    public class Msg_S_C_Common_Send_Fly_Map_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The property is getter-only and the field readonly, so callers can add or read entries
        /// but cannot swap the list. When no maps are sent it stays an empty list, not null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sCommonFlyMapInfo> _mapList = new global::System.Collections.Generic.List<sCommonFlyMapInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"mapList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sCommonFlyMapInfo> mapList
        {
            get { return _mapList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
