/*
 * Wraps one required integer, nType, as protobuf field 1; IsRequired makes protobuf-net write it
 * even when it is zero, so an nType of 0 still costs two bytes, 0x08 0x00.
 */
namespace TeJiePackageMsg
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_TeJie_UpLevel")]
    public class Msg_C_S_TeJie_UpLevel : global::ProtoBuf.IExtensible
    {
        private int _nType;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        /// <summary>
        /// Keeps any fields this contract does not declare, so a message that is read and then
        /// re-sent still carries them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
