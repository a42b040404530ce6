/*
 * Server answer listing the level filters in order. protobuf-net fills lvList from repeated tag 1
 * entries, each an embedded sMarketLevelInfo.
 */
namespace MarketMsg
{
    /// <summary>
    /// The level filters of the auction house, the first being the one shown at start.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S2C_Market_Answer_Extra_Info")]
    public class Msg_S2C_Market_Answer_Extra_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly and has no setter, so protobuf-net adds decoded entries to this
        /// instance. An answer without filters leaves it empty rather than null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sMarketLevelInfo> _lvList = new global::System.Collections.Generic.List<sMarketLevelInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"lvList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sMarketLevelInfo> lvList
        {
            get { return _lvList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
