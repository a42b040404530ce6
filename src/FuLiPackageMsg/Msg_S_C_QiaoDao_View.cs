/*
 * Server reply for the monthly check-in: whether today is done, how many days are counted, and the
 * reward rows as sLimitAwardsList.
 */
namespace FuLiPackageMsg
{
    /// <summary>
    /// Monthly check-in (talk 21): checked in today, days checked in, and the rewards for days in a row.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_QiaoDao_View")]
    public class Msg_S_C_QiaoDao_View : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required bool, so false is still written as field 1 instead of being omitted.
        /// </summary>
        private bool _bState;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bState", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bState
        {
            get { return _bState; }
            set { _bState = value; }
        }
        /// <summary>
        /// Days checked in; each row in listLimit carries its own nCount of days needed and its own
        /// state string.
        /// </summary>
        private int _nCount;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCount
        {
            get { return _nCount; }
            set { _nCount = value; }
        }
        /// <summary>
        /// No setter, so protobuf-net appends into this list while reading; a reply without field 3
        /// leaves it empty, not null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sLimitAwardsList> _listLimit = new global::System.Collections.Generic.List<sLimitAwardsList>();
        [ProtoBuf.ProtoMember(3, Name = @"listLimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sLimitAwardsList> listLimit
        {
            get { return _listLimit; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
