namespace Common
{
    /// <summary>
    /// Asks the Common module (message 105) for the drop list of the boss with monster id nMonId.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_Send_Boss_Id")]
    public class Msg_C_S_Send_Boss_Id : global::ProtoBuf.IExtensible
    {
        private int _nMonId;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nMonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMonId
        {
            get { return _nMonId; }
            set { _nMonId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
