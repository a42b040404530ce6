/*
 * Answer to Msg_C2S_Market_Notify_Buy with one required bool under tag 1. It carries no listing
 * id, so it can be tied to a buy request only by order.
 */
namespace MarketMsg
{
    /// <summary>
    /// Whether the last purchase went through.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S2C_Market_Buy_Result")]
    public class Msg_S2C_Market_Buy_Result : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A bool goes out as a varint, 0 or 1, and IsRequired writes false too instead of leaving
        /// the field out.
        /// </summary>
        private bool _bSuccess;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bSuccess
        {
            get { return _bSuccess; }
            set { _bSuccess = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
