/*
 * Defines a one-field protobuf-net message whose required integer nType travels as field 1; an
 * nType of 3 encodes as the tag byte 0x08 followed by 0x03.
 */
namespace TeJiePackageMsg
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_TeJie_Buff_Info")]
    public class Msg_C_S_TeJie_Buff_Info : global::ProtoBuf.IExtensible
    {
        private int _nType;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        /// <summary>
        /// Holds fields found while reading that this contract does not declare, so protobuf-net
        /// can write them back out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
