/*
 * Sends one required integer, nIndex, at tag 1; a value of 150 takes two bytes after the tag, 0x96
 * 0x01.
 */
namespace TongTianTa
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_TongTianTa_GetRewards")]
    public class Msg_C_S_TongTianTa_GetRewards : global::ProtoBuf.IExtensible
    {
        private int _nIndex;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nIndex
        {
            get { return _nIndex; }
            set { _nIndex = value; }
        }
        /// <summary>
        /// Unknown fields read with this message are kept here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
