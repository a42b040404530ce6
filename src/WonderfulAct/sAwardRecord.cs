/*
 * A protobuf-net message with one string: the log line sits at tag 1 as UTF-8 with a length
 * prefix, and fields this class does not name are kept in extensionObject.
 */
namespace WonderfulAct
{
    /// <summary>
    /// One line of the prize wheel's log.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sAwardRecord")]
    public class sAwardRecord : global::ProtoBuf.IExtensible
    {
        private string _strRecord;
        /// <summary>
        /// The text arrives finished; the class only carries it.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strRecord
        {
            get { return _strRecord; }
            set { _strRecord = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
