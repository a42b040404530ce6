/*
 * Carries one required integer, start, at tag 1; any int is accepted, and negative values encode
 * as ten-byte varints because the format is TwosComplement.
 */
namespace TongTianTa
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_StartChallenge")]
    public class Msg_C_S_StartChallenge : global::ProtoBuf.IExtensible
    {
        private int _start;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"start", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int start
        {
            get { return _start; }
            set { _start = value; }
        }
        /// <summary>
        /// Unknown fields read with this message are kept here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
