/*
 * Check-in request body with one integer field; which action it asks for is not carried here, only
 * the row number.
 */
namespace FuLiPackageMsg
{
    /// <summary>
    /// Monthly check-in: the view, the check-in, or the claim of row nIndex (1-based).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_FuLi_QiaoDao_LingQu")]
    public class Msg_C_S_FuLi_QiaoDao_LingQu : global::ProtoBuf.IExtensible
    {
        private int _nIndex;
        /// <summary>
        /// Plain int32 varint at field 1, written even when zero; a negative value would take ten
        /// bytes on the wire.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nIndex
        {
            get { return _nIndex; }
            set { _nIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
