/*
 * One fund tier. Both fields are required, so its amount and its state are always written.
 */
namespace OpenServerFundation
{
    /// <summary>
    /// One fund tier: the vcoin it gives and its state (E: claimable, D: not yet, O: claimed).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sFundationAward")]
    public class sFundationAward : global::ProtoBuf.IExtensible
    {
        private int _nNum;
        /// <summary>
        /// The vcoin this tier pays out, as a signed varint; 0 is still sent.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nNum
        {
            get { return _nNum; }
            set { _nNum = value; }
        }
        private string _strBtn = "";
        /// <summary>
        /// Kept as text rather than an enum, so a letter outside E, D and O still decodes without
        /// error.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strBtn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strBtn
        {
            get { return _strBtn; }
            set { _strBtn = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
