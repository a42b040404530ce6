/*
 * One task row of the daily-activity reply: nine required fields, four ints and five strings,
 * giving its text, progress, reward points and how its button routes the player.
 */
namespace FuLiPackageMsg
{
    /// <summary>
    /// One activity task: name, icon, done and needed counts, points given, and where its Go button leads (join type 1: a menu, 2: fly to strMainTitle).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sActivityInfo")]
    public class sActivityInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Every string here starts empty, so a row built in code never exposes null, and an empty
        /// text is still serialized.
        /// </summary>
        private string _strName = "";
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strName
        {
            get { return _strName; }
            set { _strName = value; }
        }
        /// <summary>
        /// The icon id is sent as a string, not an int, unlike the item ids in sItemInfo.
        /// </summary>
        private string _strIconId = "";
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strIconId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strIconId
        {
            get { return _strIconId; }
            set { _strIconId = value; }
        }
        /// <summary>
        /// Progress counts: with nHaveCount 3 and nNeedCount 5 the task is two short; the class
        /// itself keeps no rule that one stays below the other.
        /// </summary>
        private int _nHaveCount;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nHaveCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nHaveCount
        {
            get { return _nHaveCount; }
            set { _nHaveCount = value; }
        }
        private int _nNeedCount;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nNeedCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nNeedCount
        {
            get { return _nNeedCount; }
            set { _nNeedCount = value; }
        }
        /// <summary>
        /// Points granted by the task, sent as a plain int32 varint.
        /// </summary>
        private int _nGivePoint;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"nGivePoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nGivePoint
        {
            get { return _nGivePoint; }
            set { _nGivePoint = value; }
        }
        /// <summary>
        /// The class accepts any int here, so values other than 1 and 2 pass through unchanged.
        /// </summary>
        private int _nJoinType;
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"nJoinType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nJoinType
        {
            get { return _nJoinType; }
            set { _nJoinType = value; }
        }
        private string _strMainTitle = "";
        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"strMainTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strMainTitle
        {
            get { return _strMainTitle; }
            set { _strMainTitle = value; }
        }
        /// <summary>
        /// strMainTitle and strSmallTitle keep fields 7 and 8; field numbers, not names, identify
        /// them on the wire, so renaming is harmless but renumbering breaks decoding on the other
        /// side.
        /// </summary>
        private string _strSmallTitle = "";
        [ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"strSmallTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strSmallTitle
        {
            get { return _strSmallTitle; }
            set { _strSmallTitle = value; }
        }
        /// <summary>
        /// Last field, number 9; like the others it is required.
        /// </summary>
        private string _strScript = "";
        [ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"strScript", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strScript
        {
            get { return _strScript; }
            set { _strScript = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
