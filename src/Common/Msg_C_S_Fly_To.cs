/*
 * A protobuf-net request with one field, the destination name, sent as field 1.
 */
namespace Common
{
    /// <summary>
    /// Asks the server to take the player to the place named strFlyName.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_Fly_To")]
    public class Msg_C_S_Fly_To : global::ProtoBuf.IExtensible
    {
        private string _strFlyName;
        /// <summary>
        /// DataFormat.Default writes the string as length-prefixed UTF-8, so the message size
        /// follows the name's byte length, not its character count.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strFlyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strFlyName
        {
            get { return _strFlyName; }
            set { _strFlyName = value; }
        }
        /// <summary>
        /// Holds any fields protobuf-net reads that this class does not declare; it is created only
        /// when GetExtensionObject is called with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
