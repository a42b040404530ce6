/*
 * Carries a repeated list of sTeJieInfo entries under field 1, each entry written as its own
 * length-prefixed field with that same tag.
 */
using System.Collections.Generic;

namespace TeJiePackageMsg
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_TeJie_SYS_Info")]
    public class Msg_S_C_TeJie_SYS_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is created once and has no setter, so protobuf-net adds decoded entries to it;
        /// an empty list writes nothing, and reading into an already filled instance appends rather
        /// than replaces.
        /// </summary>
        private readonly List<sTeJieInfo> _TeJieSYSInfo = new List<sTeJieInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"TeJieSYSInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<sTeJieInfo> TeJieSYSInfo
        {
            get { return _TeJieSYSInfo; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
