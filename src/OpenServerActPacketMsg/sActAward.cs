/*
 * One award slot, the shape shared by sBossTypeInfo and sZklbActInfo awards. All four ints are
 * required, so each is written even when 0.
 */
namespace OpenServerActPacketMsg
{
    /// <summary>
    /// One award: item id, count, bound when nBind is 1; nExtraKey, when not 0, names the award shown instead of the item.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sActAward")]
    public class sActAward : global::ProtoBuf.IExtensible
    {
        private int _nId;
        /// <summary>
        /// Item type id of the award; when nExtraKey is set, this item is not what gets shown.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nId
        {
            get { return _nId; }
            set { _nId = value; }
        }
        private int _nNum;
        /// <summary>
        /// Count of the item, sent as a signed varint.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nNum
        {
            get { return _nNum; }
            set { _nNum = value; }
        }
        private int _nBind;
        /// <summary>
        /// Only 1 marks the award bound; 0 or any other value is not that mark.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nBind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nBind
        {
            get { return _nBind; }
            set { _nBind = value; }
        }
        private int _nExtraKey;
        /// <summary>
        /// 0 means the item nId itself is shown; any other value picks the award shown in its
        /// place.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nExtraKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nExtraKey
        {
            get { return _nExtraKey; }
            set { _nExtraKey = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
