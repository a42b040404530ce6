/*
 * Daily-activity request body with one int, a chest id, in the same field layout as
 * Msg_S_C_Award_Success, so both carry nBoxId at field 1.
 */
namespace FuLiPackageMsg
{
    /// <summary>
    /// Daily activity: asks the view (msg 701) or opens chest nBoxId (msg 702).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_Give_Award")]
    public class Msg_C_S_Give_Award : global::ProtoBuf.IExtensible
    {
        private int _nBoxId;
        /// <summary>
        /// Required varint, so a chest id of 0 is still written; field number 1 must match the
        /// other side's schema.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nBoxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nBoxId
        {
            get { return _nBoxId; }
            set { _nBoxId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
