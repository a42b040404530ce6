/*
 * One boss in a boss type's list, as three required strings. Each is initialized, so a freshly
 * made or decoded boss holds no null string unless one is set to null.
 */
namespace OpenServerActPacketMsg
{
    /// <summary>
    /// One boss: name, icon image, and state (O: killed).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sBossInfo")]
    public class sBossInfo : global::ProtoBuf.IExtensible
    {
        private string _strName = "";
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strName
        {
            get { return _strName; }
            set { _strName = value; }
        }
        private string _strImage = "";
        /// <summary>
        /// A string, not a number, so the image reference is passed on exactly as sent.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strImage
        {
            get { return _strImage; }
            set { _strImage = value; }
        }
        private string _strState = "";
        /// <summary>
        /// The state is text, so a check for the killed mark O compares strings.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strState", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strState
        {
            get { return _strState; }
            set { _strState = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
