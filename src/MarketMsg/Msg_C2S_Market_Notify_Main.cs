/*
 * Request for one page of listings, with five fields under tags 1 to 5. The server's reply repeats
 * nPage, nPageType and strSearch but not the level type or the job flag.
 */
namespace MarketMsg
{
    /// <summary>
    /// Asks one page of auction listings: page number, goods type (0 all, 1 equipment, 2 drugs,
    /// 3 materials, 4 other), level type, search text, and 1 to list only goods of the player's job.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C2S_Market_Notify_Main")]
    public class Msg_C2S_Market_Notify_Main : global::ProtoBuf.IExtensible
    {
        private int _nPage;
        /// <summary>
        /// TwosComplement writes a plain varint: a page number from 0 to 127 takes one byte, and
        /// any negative value takes ten.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPage
        {
            get { return _nPage; }
            set { _nPage = value; }
        }
        private int _nPageType;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nPageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPageType
        {
            get { return _nPageType; }
            set { _nPageType = value; }
        }
        /// <summary>
        /// nLevelType carries the nType of one of the sMarketLevelInfo filters that
        /// Msg_S2C_Market_Answer_Extra_Info listed, not the caption shown for it.
        /// </summary>
        private int _nLevelType;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nLevelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLevelType
        {
            get { return _nLevelType; }
            set { _nLevelType = value; }
        }
        /// <summary>
        /// IsRequired makes protobuf-net write the field even when it holds its default, so an
        /// empty search still goes out as a zero-length string.
        /// </summary>
        private string _strSearch;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"strSearch", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strSearch
        {
            get { return _strSearch; }
            set { _strSearch = value; }
        }
        private int _nCareJob;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"nCareJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCareJob
        {
            get { return _nCareJob; }
            set { _nCareJob = value; }
        }
        /// <summary>
        /// Holds any fields under tags this class does not declare, so they survive a read and
        /// rewrite. The store is made only when createIfMissing asks for it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
