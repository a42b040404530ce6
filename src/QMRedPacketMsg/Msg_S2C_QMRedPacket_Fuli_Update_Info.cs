/*
 * Reply body with the withdrawal info: the total as required int field 1, and the player's grab
 * records as repeated field 2, one sRedPacketFuliLog each.
 */
namespace QMRedPacketMsg
{
    /// <summary>
    /// Withdrawal info (talk 2): the total to withdraw and the player's grabs.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S2C_QMRedPacket_Fuli_Update_Info")]
    public class Msg_S2C_QMRedPacket_Fuli_Update_Info : global::ProtoBuf.IExtensible
    {
        private int _nCountMoney;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nCountMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCountMoney
        {
            get { return _nCountMoney; }
            set { _nCountMoney = value; }
        }
        /// <summary>
        /// Created empty and readonly, so a reply with no records leaves it empty. Reading into an
        /// existing instance adds to this list rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sRedPacketFuliLog> _logList = new global::System.Collections.Generic.List<sRedPacketFuliLog>();
        [ProtoBuf.ProtoMember(2, Name = @"logList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sRedPacketFuliLog> logList
        {
            get { return _logList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
