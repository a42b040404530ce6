/*
 * Wraps a single required integer named leave at tag 1, written as an ordinary varint even when it
 * is 0; the setter applies no range check.
 */
namespace TongTianTa
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_LeaveTongTianTa")]
    public class Msg_C_S_LeaveTongTianTa : global::ProtoBuf.IExtensible
    {
        private int _leave;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"leave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leave
        {
            get { return _leave; }
            set { _leave = value; }
        }
        /// <summary>
        /// Unknown fields read with this message are kept here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
