/*
 * Server reply for the investment plan: a one-letter buy state, a count of plans left, and the
 * reward rows as sFundAwardsList.
 */
namespace FuLiPackageMsg
{
    /// <summary>
    /// Investment plan (talk 41): buy state (E: can buy, O: bought, D: not open), plans left, and the rewards.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Fund_View")]
    public class Msg_S_C_Fund_View : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A string despite the b prefix; it starts as an empty string, so a new object never holds
        /// null, and as a required field an empty string is still written.
        /// </summary>
        private string _bFlag = "";
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string bFlag
        {
            get { return _bFlag; }
            set { _bFlag = value; }
        }
        /// <summary>
        /// Plans remaining, a required varint, so 0 is sent rather than left out.
        /// </summary>
        private int _nRemainCount;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nRemainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nRemainCount
        {
            get { return _nRemainCount; }
            set { _nRemainCount = value; }
        }
        /// <summary>
        /// Reward rows, filled in place by protobuf-net since the list has no setter; field 3 may
        /// be absent, leaving the list empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sFundAwardsList> _listLimit = new global::System.Collections.Generic.List<sFundAwardsList>();
        [ProtoBuf.ProtoMember(3, Name = @"listLimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sFundAwardsList> listLimit
        {
            get { return _listLimit; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
