/*
 * A rank row mapped by protobuf-net: the place at tag 1 as an int, and the name and value at tags
 * 2 and 3 as strings.
 */
namespace WonderfulAct
{
    /// <summary>
    /// One rank row: place, player name and the value ranked.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sRankInfo")]
    public class sRankInfo : global::ProtoBuf.IExtensible
    {
        private int _nRank;
        /// <summary>
        /// An int at tag 1, written even when it is 0.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nRank
        {
            get { return _nRank; }
            set { _nRank = value; }
        }
        private string _strName;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strName
        {
            get { return _strName; }
            set { _strName = value; }
        }
        private string _strValue;
        /// <summary>
        /// The value comes as text, so comparing two rows by it compares strings, where "9" sorts
        /// after "10". nRank carries the place as a number.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strValue
        {
            get { return _strValue; }
            set { _strValue = value; }
        }
        /// <summary>
        /// Keeps the fields this contract does not name.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
