/*
 * Reply body of a refine: two repeated lists of the same attribute type, the current ones under
 * tag 1 and the refined ones under tag 2.
 */
namespace PrayEquiptMsg
{
    /// <summary>
    /// A refine's result: the equipment's current attributes and the refined ones.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Pray_Equipt")]
    public class Msg_S_C_Pray_Equipt : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created here, so the list is never null. protobuf-net adds the items it
        /// reads to this list, and an empty list is sent as no field at all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sPrayEquiptAttr> _curList = new global::System.Collections.Generic.List<sPrayEquiptAttr>();
        [ProtoBuf.ProtoMember(1, Name = @"curList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sPrayEquiptAttr> curList
        {
            get { return _curList; }
        }
        /// <summary>
        /// Filled separately from curList, so nothing here makes the two lists match in length or
        /// order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sPrayEquiptAttr> _nextList = new global::System.Collections.Generic.List<sPrayEquiptAttr>();
        [ProtoBuf.ProtoMember(2, Name = @"nextList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sPrayEquiptAttr> nextList
        {
            get { return _nextList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
