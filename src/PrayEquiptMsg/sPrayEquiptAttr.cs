/*
 * One attribute entry, shared by the refine and save replies: a name string and two ints under
 * tags 1 to 3, all of them required.
 */
namespace PrayEquiptMsg
{
    /// <summary>
    /// One refined attribute: its name, its value and its max (0: a single value).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sPrayEquiptAttr")]
    public class sPrayEquiptAttr : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This field has no initializer, so it stays null until it is set or read, unlike the red
        /// packet strings that start empty.
        /// </summary>
        private string _szName;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string szName
        {
            get { return _szName; }
            set { _szName = value; }
        }
        private int _nValue;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nValue
        {
            get { return _nValue; }
            set { _nValue = value; }
        }
        /// <summary>
        /// For example, nValue 3 with nMax 8 carries two numbers, while nValue 3 with nMax 0
        /// carries one. Because the field is required, the 0 is written too.
        /// </summary>
        private int _nMax;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMax
        {
            get { return _nMax; }
            set { _nMax = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
