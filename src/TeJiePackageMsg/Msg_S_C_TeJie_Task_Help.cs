/*
 * Holds one required string, strHelpVar, as protobuf field 1, encoded as a length prefix followed
 * by its UTF-8 bytes.
 */
namespace TeJiePackageMsg
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_TeJie_Task_Help")]
    public class Msg_S_C_TeJie_Task_Help : global::ProtoBuf.IExtensible
    {
        private string _strHelpVar;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strHelpVar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strHelpVar
        {
            get { return _strHelpVar; }
            set { _strHelpVar = value; }
        }
        /// <summary>
        /// Unknown fields read with this message are kept here for re-encoding.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
