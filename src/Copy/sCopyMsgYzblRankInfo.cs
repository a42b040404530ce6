/*
 * Describes one row of the result board as a protobuf-net message of five required fields, tags 1
 * to 5, nested inside Msg_S_C_Copy_Yzbl_Result.rankList. The properties only store and return
 * their backing fields. Nothing here sorts rows by nRank; the list keeps the order in which rows
 * are decoded.
 */
namespace Copy
{
    /// <summary>
    /// One row of the night-battle result board: rank, player name, level, job and score.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sCopyMsgYzblRankInfo")]
    public class sCopyMsgYzblRankInfo : global::ProtoBuf.IExtensible
    {
        private int _nRank;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nRank
        {
            get { return _nRank; }
            set { _nRank = value; }
        }
        private string _strPlayerName;
        /// <summary>
        /// Tag 2 is the only string, sent length-prefixed as UTF-8; every other field is a plain
        /// varint.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strPlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strPlayerName
        {
            get { return _strPlayerName; }
            set { _strPlayerName = value; }
        }
        private int _nLevel;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLevel
        {
            get { return _nLevel; }
            set { _nLevel = value; }
        }
        private int _nJob;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nJob
        {
            get { return _nJob; }
            set { _nJob = value; }
        }
        private int _nScore;
        /// <summary>
        /// IsRequired means a score of 0 is still written, so a reader always finds tag 5 in a row
        /// this class serialized.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"nScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nScore
        {
            get { return _nScore; }
            set { _nScore = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
