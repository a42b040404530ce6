/*
 * One award item, used by the item lists of sLevelFuLiList, sLimitAwardsList and sQrhlDay: three
 * required ints for id, count and bind flag.
 */
namespace FuLiPackageMsg
{
    /// <summary>
    /// One award item: id, count, bound when bBind is 1.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sItemInfo")]
    public class sItemInfo : global::ProtoBuf.IExtensible
    {
        private int _nId;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nId
        {
            get { return _nId; }
            set { _nId = value; }
        }
        /// <summary>
        /// Count of the item, written even when 0.
        /// </summary>
        private int _nNum;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nNum
        {
            get { return _nNum; }
            set { _nNum = value; }
        }
        /// <summary>
        /// The bind flag is an int rather than a bool, so it takes any int32 value on the wire;
        /// only 1 is given a meaning.
        /// </summary>
        private int _bBind;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"bBind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bBind
        {
            get { return _bBind; }
            set { _bBind = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
