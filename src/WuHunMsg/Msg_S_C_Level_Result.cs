namespace WuHunMsg
{
    /// <summary>
    /// Result of one soul rank upgrade attempt: nResult 1 is a success, anything else a failure.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Level_Result")]
    public class Msg_S_C_Level_Result : global::ProtoBuf.IExtensible
    {
        private int _nResult;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nResult
        {
            get { return _nResult; }
            set { _nResult = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
