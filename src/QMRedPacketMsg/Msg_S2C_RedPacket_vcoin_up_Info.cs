/*
 * Reply body carrying the withdrawable total as a single required int under tag 1.
 */
namespace QMRedPacketMsg
{
    /// <summary>
    /// The total to withdraw changed (talk 7).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S2C_RedPacket_vcoin_up_Info")]
    public class Msg_S2C_RedPacket_vcoin_up_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A required varint, so a total of 0 is sent explicitly. The int range caps the total at
        /// 2147483647.
        /// </summary>
        private int _nCount;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCount
        {
            get { return _nCount; }
            set { _nCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
