namespace OpenServerActPacketMsg
{
    /// <summary>
    /// Discount gifts: asks the day list (msg 400) or buys the gift of day nIndex, 1-based (msg 401).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_Activities_Zklb_LingQu")]
    public class Msg_C_S_Activities_Zklb_LingQu : global::ProtoBuf.IExtensible
    {
        private int _nIndex;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nIndex
        {
            get { return _nIndex; }
            set { _nIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
