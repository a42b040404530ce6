/*
 * Sends one sTeJieInfo as required field 1, written as a length-prefixed nested message whose
 * contents follow the sTeJieInfo contract.
 */
namespace TeJiePackageMsg
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_TeJie_Info")]
    public class Msg_S_C_TeJie_Info : global::ProtoBuf.IExtensible
    {
        private sTeJieInfo _TeJieInfo;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"TeJieInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public sTeJieInfo TeJieInfo
        {
            get { return _TeJieInfo; }
            set { _TeJieInfo = value; }
        }
        /// <summary>
        /// Unknown-field store for this message, filled while decoding and written back when
        /// encoding.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
