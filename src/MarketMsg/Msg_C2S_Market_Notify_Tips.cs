/*
 * Request for one help text. Its nType goes out under tag 1 and comes back in
 * Msg_S2C_Market_Answer_Tips.nType beside the text, which ties the two together.
 */
namespace MarketMsg
{
    /// <summary>
    /// Asks the auction house's help text of kind nType.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C2S_Market_Notify_Tips")]
    public class Msg_C2S_Market_Notify_Tips : global::ProtoBuf.IExtensible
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
