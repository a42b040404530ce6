/*
 * Has no fields of its own, so it serializes to an empty body; only the message id it is sent
 * under tells this request apart.
 */
namespace OpenServerActPacketMsg
{
    /// <summary>
    /// Boss-kill rewards: asks the page (msg 500).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_Activities_JsBoss_LingQu")]
    public class Msg_C_S_Activities_JsBoss_LingQu : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds fields the reader does not know, created by protobuf-net only when
        /// GetExtensionObject is asked with createIfMissing.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
