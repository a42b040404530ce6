/*
 * Daily-activity reply in three parts: current points, the chest rows in AwardList and the task
 * rows in ActivityList, at fields 1 to 3.
 */
namespace FuLiPackageMsg
{
    /// <summary>
    /// Daily activity (talk 71): the points, the chests and the tasks.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_View_Info")]
    public class Msg_S_C_View_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required varint; 0 points are still written.
        /// </summary>
        private int _nNowHavePoint;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nNowHavePoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nNowHavePoint
        {
            get { return _nNowHavePoint; }
            set { _nNowHavePoint = value; }
        }
        /// <summary>
        /// Chest rows as sBoxAward; each row carries its own nBoxState next to its nNeedPoint, so
        /// both the threshold and the state arrive with the row.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sBoxAward> _AwardList = new global::System.Collections.Generic.List<sBoxAward>();
        [ProtoBuf.ProtoMember(2, Name = @"AwardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sBoxAward> AwardList
        {
            get { return _AwardList; }
        }
        /// <summary>
        /// Task rows as sActivityInfo; like AwardList it is getter-only, never null, and empty when
        /// the field is missing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sActivityInfo> _ActivityList = new global::System.Collections.Generic.List<sActivityInfo>();
        [ProtoBuf.ProtoMember(3, Name = @"ActivityList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sActivityInfo> ActivityList
        {
            get { return _ActivityList; }
        }
        /// <summary>
        /// Holds any fields beyond 1 to 3 that arrive, created on first need.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
