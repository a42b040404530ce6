/*
 * Holds a single required integer, nTimesOver, at field 1, encoded as a varint, so values from 0
 * to 127 take one byte after the 0x08 tag byte.
 */
namespace TongTianTa
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_TongTianTaTimesOver")]
    public class Msg_C_S_TongTianTaTimesOver : global::ProtoBuf.IExtensible
    {
        private int _nTimesOver;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nTimesOver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nTimesOver
        {
            get { return _nTimesOver; }
            set { _nTimesOver = value; }
        }
        /// <summary>
        /// Unknown fields read with this message are kept here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
