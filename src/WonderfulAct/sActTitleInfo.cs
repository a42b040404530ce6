/*
 * An activity title mapped by protobuf-net: the name at tag 1, the type at tag 2 and the red-point
 * flag at tag 3. A reader matches the fields by these tags.
 */
namespace WonderfulAct
{
    /// <summary>
    /// One activity title: its name, its type (sent back to open it) and 1 when it has something to
    /// claim.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sActTitleInfo")]
    public class sActTitleInfo : global::ProtoBuf.IExtensible
    {
        private string _strActName;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strActName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strActName
        {
            get { return _strActName; }
            set { _strActName = value; }
        }
        private int _nActType;
        /// <summary>
        /// This is a plain int rather than ActType, so a type number that ActType does not list
        /// still decodes without error.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nActType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nActType
        {
            get { return _nActType; }
            set { _nActType = value; }
        }
        private int _nRedPoint;
        /// <summary>
        /// This is written on the wire even when it is 0, because IsRequired is set.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nRedPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nRedPoint
        {
            get { return _nRedPoint; }
            set { _nRedPoint = value; }
        }
        /// <summary>
        /// Unknown fields land here instead of being dropped.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
