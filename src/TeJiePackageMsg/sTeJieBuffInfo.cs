/*
 * Holds five required strings at tags 1 to 5 and is sent as the single nested value at tag 11 of
 * sTeJieInfo. The level fields here are strings, not integers, so the code applies no numeric
 * checks to them.
 */
namespace TeJiePackageMsg
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sTeJieBuffInfo")]
    public class sTeJieBuffInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// strNextLvl is plain text; a value such as "5" is written as the tag byte 0x0A, a length
        /// of 1, then that one byte.
        /// </summary>
        private string _strNextLvl;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strNextLvl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strNextLvl
        {
            get { return _strNextLvl; }
            set { _strNextLvl = value; }
        }
        private string _strNeedLvl;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strNeedLvl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strNeedLvl
        {
            get { return _strNeedLvl; }
            set { _strNeedLvl = value; }
        }
        /// <summary>
        /// Each string is encoded as UTF-8, so the length prefix counts bytes, not characters; two
        /// characters outside ASCII can take six bytes.
        /// </summary>
        private string _strCurLvlDes;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strCurLvlDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strCurLvlDes
        {
            get { return _strCurLvlDes; }
            set { _strCurLvlDes = value; }
        }
        private string _strNextLvlDes;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"strNextLvlDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strNextLvlDes
        {
            get { return _strNextLvlDes; }
            set { _strNextLvlDes = value; }
        }
        private string _strName;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"strName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strName
        {
            get { return _strName; }
            set { _strName = value; }
        }
        /// <summary>
        /// Unknown fields read with this entry are kept here for re-encoding.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
