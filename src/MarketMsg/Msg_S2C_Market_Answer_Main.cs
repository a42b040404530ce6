/*
 * Reply to Msg_C2S_Market_Notify_Main. Tags 1 to 3 repeat the request's nPage, nPageType and
 * strSearch, tag 4 gives the page size, and tag 5 repeats once per listing. The level type and job
 * flag of the request are not echoed.
 */
namespace MarketMsg
{
    /// <summary>
    /// One page of auction listings, with the page, type and search text it answers and the page
    /// size (a shorter page is the last).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S2C_Market_Answer_Main")]
    public class Msg_S2C_Market_Answer_Main : global::ProtoBuf.IExtensible
    {
        private int _nPage;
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
        private string _strSearch;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strSearch", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strSearch
        {
            get { return _strSearch; }
            set { _strSearch = value; }
        }
        /// <summary>
        /// nPrePageCount is the full page size, not the length of this page, so compare it with
        /// marketList.Count. For example, 10 against 7 marks the last page, while 10 against 10
        /// leaves room for another.
        /// </summary>
        private int _nPrePageCount;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nPrePageCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPrePageCount
        {
            get { return _nPrePageCount; }
            set { _nPrePageCount = value; }
        }
        /// <summary>
        /// Repeated tag 5 of embedded sMarketInfo messages, appended to this readonly list in wire
        /// order. An empty page arrives as an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sMarketInfo> _marketList = new global::System.Collections.Generic.List<sMarketInfo>();
        [ProtoBuf.ProtoMember(5, Name = @"marketList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sMarketInfo> marketList
        {
            get { return _marketList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
