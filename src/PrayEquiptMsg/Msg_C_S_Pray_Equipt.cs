/*
 * Request body for a refine. The client fills the bag position, the material type and the buy
 * flag, and protobuf-net writes them as fields 1 to 3.
 */
namespace PrayEquiptMsg
{
    /// <summary>
    /// Refines the equipment at bag position nPos with material nType (1 or 2); bBuy buys a missing material.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_Pray_Equipt")]
    public class Msg_C_S_Pray_Equipt : global::ProtoBuf.IExtensible
    {
        private int _nPos;
        /// <summary>
        /// IsRequired makes protobuf-net write the field even when it is 0, and fail a read that
        /// lacks it. TwosComplement is a plain varint, so a negative value takes ten bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPos
        {
            get { return _nPos; }
            set { _nPos = value; }
        }
        private int _nType;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        private bool _bBuy;
        /// <summary>
        /// Written as a varint 0 or 1 under tag 3. Because the member is required, false is still
        /// sent.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"bBuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bBuy
        {
            get { return _bBuy; }
            set { _bBuy = value; }
        }
        /// <summary>
        /// Keeps fields this contract does not know, so reading and then writing the message
        /// carries them along. protobuf-net creates it only when it asks with createIfMissing.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
