/*
 * Server reply for the seven-day login rewards, carrying only a list of sQrhlDay entries, each
 * with its items and button state.
 */
namespace FuLiPackageMsg
{
    /// <summary>
    /// Seven-day login rewards (talk 51): one entry a day.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_FuLi_Qrhl_View")]
    public class Msg_C_S_FuLi_Qrhl_View : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and getter-only, so the list is never null and protobuf-net fills it in place
        /// while reading; an empty list writes no bytes at all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sQrhlDay> _listDay = new global::System.Collections.Generic.List<sQrhlDay>();
        [ProtoBuf.ProtoMember(1, Name = @"listDay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sQrhlDay> listDay
        {
            get { return _listDay; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
