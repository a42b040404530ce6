/*
 * One entry of the withdrawal info's record list: a time and an amount, both required ints under
 * tags 1 and 2.
 */
namespace QMRedPacketMsg
{
    /// <summary>
    /// One of the player's grabs: when (Unix seconds) and the vcoin got.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sRedPacketFuliLog")]
    public class sRedPacketFuliLog : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A signed 32-bit count of seconds, read as a plain varint. The sender must use the same
        /// tag and integer type.
        /// </summary>
        private int _nTime;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nTime
        {
            get { return _nTime; }
            set { _nTime = value; }
        }
        /// <summary>
        /// Required, so a record of 0 vcoin still carries its amount on the wire.
        /// </summary>
        private int _nMoney;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMoney
        {
            get { return _nMoney; }
            set { _nMoney = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
