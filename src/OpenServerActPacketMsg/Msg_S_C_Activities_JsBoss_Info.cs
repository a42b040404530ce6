/*
 * Describes the boss-kill reward page: a text, a time string whose meaning bCountDown selects, and
 * one sBossTypeInfo per boss type, each with its bosses and awards. The three scalar fields are
 * required and always written; the boss types arrive as a repeated field that protobuf-net adds
 * into the list the getter exposes.
 */
namespace OpenServerActPacketMsg
{
    /// <summary>
    /// Boss-kill rewards (talk 5): the text, the time (the seconds left to count down when bCountDown, else text shown as is) and the boss types.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Activities_JsBoss_Info")]
    public class Msg_S_C_Activities_JsBoss_Info : global::ProtoBuf.IExtensible
    {
        private string _strText = "";
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strText
        {
            get { return _strText; }
            set { _strText = value; }
        }
        /// <summary>
        /// With bCountDown true and strTime "90", the page counts 90 seconds down; with false, the
        /// same strTime would be shown as the text 90.
        /// </summary>
        private bool _bCountDown;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"bCountDown", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bCountDown
        {
            get { return _bCountDown; }
            set { _bCountDown = value; }
        }
        /// <summary>
        /// A string even when it holds seconds, so its reader has to parse it before counting down.
        /// </summary>
        private string _strTime = "";
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strTime
        {
            get { return _strTime; }
            set { _strTime = value; }
        }
        /// <summary>
        /// Readonly with no setter: decoding adds each entry to this list, and an empty list is
        /// written as no bytes at all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sBossTypeInfo> _listBossType = new global::System.Collections.Generic.List<sBossTypeInfo>();
        [ProtoBuf.ProtoMember(4, Name = @"listBossType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sBossTypeInfo> listBossType
        {
            get { return _listBossType; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
