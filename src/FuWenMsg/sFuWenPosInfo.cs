/*
 * Carries one rune slot's state as a protobuf-net message: five required int fields numbered 1 to
 * 5, read and written through plain properties, plus an extension store for fields the class does
 * not declare.
 */
namespace FuWenMsg
{
    /// <summary>
    /// One rune slot: its position (1 to 6), whether it is open, the rune in it and its experience.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sFuWenPosInfo")]
    public class sFuWenPosInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1; nothing here keeps the value inside the slot range, so readers must check it
        /// themselves.
        /// </summary>
        private int _nPos;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPos
        {
            get { return _nPos; }
            set { _nPos = value; }
        }
        private int _nOpenState;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nOpenState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nOpenState
        {
            get { return _nOpenState; }
            set { _nOpenState = value; }
        }
        private int _nFuWenId;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nFuWenId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nFuWenId
        {
            get { return _nFuWenId; }
            set { _nFuWenId = value; }
        }
        /// <summary>
        /// Experience (field 4) and its cap (field 5) are independent ints, and no code here clamps
        /// nExp to nExpMax.
        /// </summary>
        private int _nExp;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nExp
        {
            get { return _nExp; }
            set { _nExp = value; }
        }
        private int _nExpMax;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"nExpMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nExpMax
        {
            get { return _nExpMax; }
            set { _nExpMax = value; }
        }
        /// <summary>
        /// Holds fields whose numbers this class does not declare; it is created only when asked
        /// with createIfMissing, so such fields survive being read and sent again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
