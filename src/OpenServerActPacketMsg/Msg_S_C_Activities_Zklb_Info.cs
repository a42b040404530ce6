/*
 * Carries only a repeated list of sZklbActInfo, one entry per day, decoded in the order the
 * entries arrive on the wire.
 */
namespace OpenServerActPacketMsg
{
    /// <summary>
    /// Discount gifts (talk 4): one entry a day.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Activities_Zklb_Info")]
    public class Msg_S_C_Activities_Zklb_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An empty list writes no bytes, so a reply with no days decodes to an empty list here,
        /// never to null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sZklbActInfo> _listActInfo = new global::System.Collections.Generic.List<sZklbActInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"listActInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sZklbActInfo> listActInfo
        {
            get { return _listActInfo; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
