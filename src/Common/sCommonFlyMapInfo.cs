/*
 * Describes one teleport-menu entry as a protobuf-net message of four required fields, tags 1 to
 * 4. The properties only store and return their backing fields, and nothing here checks the level
 * limits.
 */
namespace Common
{
    /// <summary>
    /// One map of the teleport menu: its index (what the fly request names), its name and the level
    /// or reborn level it needs.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sCommonFlyMapInfo")]
    public class sCommonFlyMapInfo : global::ProtoBuf.IExtensible
    {
        private int _nIndex;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nIndex
        {
            get { return _nIndex; }
            set { _nIndex = value; }
        }
        private string _strMapName;
        /// <summary>
        /// Tag 2 is the only text field and goes on the wire as a length-prefixed UTF-8 string.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strMapName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strMapName
        {
            get { return _strMapName; }
            set { _strMapName = value; }
        }
        private int _nLevel;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLevel
        {
            get { return _nLevel; }
            set { _nLevel = value; }
        }
        private int _nRebornLevel;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nRebornLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nRebornLevel
        {
            get { return _nRebornLevel; }
            set { _nRebornLevel = value; }
        }
        /// <summary>
        /// Holds fields read under tags this contract lacks, so a message passed on keeps them.
        /// GetExtensionObject creates this holder only when createIfMissing asks for it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
