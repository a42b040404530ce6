/*
 * Reply body carrying the help text as a single required string under tag 1.
 */
namespace QMRedPacketMsg
{
    /// <summary>
    /// The help text (talk 3).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S2C_RedPacket_Help")]
    public class Msg_S2C_RedPacket_Help : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts as an empty string rather than null, so readers of a new instance get empty text.
        /// </summary>
        private string _strVar = "";
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strVar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strVar
        {
            get { return _strVar; }
            set { _strVar = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
