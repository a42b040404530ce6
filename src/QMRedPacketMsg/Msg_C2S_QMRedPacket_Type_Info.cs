namespace QMRedPacketMsg
{
    /// <summary>
    /// Red packets: asks packet nType's state (msg 101) or opens it (104); the withdrawal info (100), the withdrawal (102) and the help (103).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C2S_QMRedPacket_Type_Info")]
    public class Msg_C2S_QMRedPacket_Type_Info : global::ProtoBuf.IExtensible
    {
        private int _nType;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
