/*
 * Sends one required integer, nPage, as protobuf field 1; nPage = 2 is written as the two bytes
 * 0x08 0x02, and IsRequired keeps a zero page on the wire.
 */
namespace TongTianTa
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_GetTongTianTaRank")]
    public class Msg_C_S_GetTongTianTaRank : global::ProtoBuf.IExtensible
    {
        private int _nPage;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPage
        {
            get { return _nPage; }
            set { _nPage = value; }
        }
        /// <summary>
        /// Stores fields unknown to this contract so they survive a decode and re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
