/*
 * Defines the night-battle result message: three required scalar fields, tags 1 to 3, then the
 * board as repeated tag 4. Each board row is an sCopyMsgYzblRankInfo written as a length-prefixed
 * nested message. protobuf-net fills the rows while reading, not through any setter.
 */
namespace Copy
{
    /// <summary>
    /// The night-battle result: the player's own rank and score, the seconds before leaving, and the board.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Copy_Yzbl_Result")]
    public class Msg_S_C_Copy_Yzbl_Result : global::ProtoBuf.IExtensible
    {
        private int _nSelfRank;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nSelfRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nSelfRank
        {
            get { return _nSelfRank; }
            set { _nSelfRank = value; }
        }
        private int _nSelfScore;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nSelfScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nSelfScore
        {
            get { return _nSelfScore; }
            set { _nSelfScore = value; }
        }
        private int _nOutTime;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nOutTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nOutTime
        {
            get { return _nOutTime; }
            set { _nOutTime = value; }
        }
        /// <summary>
        /// The list is created with the object and never replaced, so rankList is never null.
        /// protobuf-net adds each decoded row to it, and a message with no tag-4 entries leaves it
        /// empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sCopyMsgYzblRankInfo> _rankList = new global::System.Collections.Generic.List<sCopyMsgYzblRankInfo>();
        /// <summary>
        /// Not marked required, since a repeated field may hold zero rows.
        /// </summary>
        [ProtoBuf.ProtoMember(4, Name = @"rankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sCopyMsgYzblRankInfo> rankList
        {
            get { return _rankList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
