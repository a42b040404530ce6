/*
 * Reply body with a red packet's state: two required int amounts under tags 1 and 2, and a
 * repeated list of grabs under tag 3.
 */
namespace QMRedPacketMsg
{
    /// <summary>
    /// A red packet's state (talk 1): what the player just got, the total to withdraw, and who got how much.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S2C_QMRedPacket_Update_Info")]
    public class Msg_S2C_QMRedPacket_Update_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The field is required, so a 0 is still written and read back. A 0 here is a sent value,
        /// not a missing one.
        /// </summary>
        private int _nRestMoney;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nRestMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nRestMoney
        {
            get { return _nRestMoney; }
            set { _nRestMoney = value; }
        }
        /// <summary>
        /// Here the total sits under tag 2, while in the withdrawal info it sits under tag 1. Tags
        /// belong to each contract and must match the sender's.
        /// </summary>
        private int _nCountMoney;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nCountMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCountMoney
        {
            get { return _nCountMoney; }
            set { _nCountMoney = value; }
        }
        /// <summary>
        /// One sRedPacketLog for each grab. The list is never null and stays empty when the reply
        /// lists none.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sRedPacketLog> _logList = new global::System.Collections.Generic.List<sRedPacketLog>();
        [ProtoBuf.ProtoMember(3, Name = @"logList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sRedPacketLog> logList
        {
            get { return _logList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
