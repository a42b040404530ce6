/*
 * One level-reward row: level and rebirth level needed, the items given, and a state string, in
 * that field order.
 */
namespace FuLiPackageMsg
{
    /// <summary>
    /// One level reward: the level (or rebirth level) it needs, its items and state (E: claimable, D: not yet, O: claimed).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sLevelFuLiList")]
    public class sLevelFuLiList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both level needs are required, so a row with a rebirth level of 0 still writes it.
        /// </summary>
        private int _nLevel;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLevel
        {
            get { return _nLevel; }
            set { _nLevel = value; }
        }
        private int _nRebornLevel;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nRebornLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nRebornLevel
        {
            get { return _nRebornLevel; }
            set { _nRebornLevel = value; }
        }
        /// <summary>
        /// Items of the row as sItemInfo, filled in place by protobuf-net; the list is never null,
        /// and each item is written as its own field 3 entry.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sItemInfo> _listItem = new global::System.Collections.Generic.List<sItemInfo>();
        [ProtoBuf.ProtoMember(3, Name = @"listItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sItemInfo> listItem
        {
            get { return _listItem; }
        }
        /// <summary>
        /// State string at field 4; it starts empty and is written even when empty.
        /// </summary>
        private string _strBtn = "";
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"strBtn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strBtn
        {
            get { return _strBtn; }
            set { _strBtn = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
