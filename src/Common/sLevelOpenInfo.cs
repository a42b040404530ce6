namespace Common
{
    /// <summary>
    /// One feature's unlock rule: its name, the level that opens it, the level from which it is
    /// announced ahead (0: never), and which level counts (1 the character's, 2 the companion's,
    /// 3 the companion's soul grade and level).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sLevelOpenInfo")]
    public class sLevelOpenInfo : global::ProtoBuf.IExtensible
    {
        private string _strName;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strName
        {
            get { return _strName; }
            set { _strName = value; }
        }
        private int _nOpenLevel;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nOpenLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nOpenLevel
        {
            get { return _nOpenLevel; }
            set { _nOpenLevel = value; }
        }
        private int _nTrailer;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nTrailer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nTrailer
        {
            get { return _nTrailer; }
            set { _nTrailer = value; }
        }
        private int _nLevelType;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nLevelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLevelType
        {
            get { return _nLevelType; }
            set { _nLevelType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
