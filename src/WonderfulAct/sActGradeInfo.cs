/*
 * A grade entry decoded by protobuf-net: the value at tag 1, the description at tag 2 and the
 * state at tag 3. A reader matches the fields by these tags, not by their names.
 */
namespace WonderfulAct
{
    /// <summary>
    /// One grade of a graded activity: the value it needs, its text, and its state (0 not reached,
    /// 1 can be claimed, 2 claimed).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sActGradeInfo")]
    public class sActGradeInfo : global::ProtoBuf.IExtensible
    {
        private int _nValue;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nValue
        {
            get { return _nValue; }
            set { _nValue = value; }
        }
        private string _strDesc;
        /// <summary>
        /// DataFormat.Default for a string means UTF-8 bytes with a length prefix.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strDesc
        {
            get { return _strDesc; }
            set { _strDesc = value; }
        }
        private int _nState;
        /// <summary>
        /// This class does not check the range, so any number the server sends, not only 0, 1 or 2,
        /// passes through unchanged.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nState
        {
            get { return _nState; }
            set { _nState = value; }
        }
        /// <summary>
        /// Stores fields unknown to this contract, so rewriting the object keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
