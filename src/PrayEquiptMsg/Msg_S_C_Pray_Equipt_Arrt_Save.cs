/*
 * Reply body of a save: one repeated list of attributes under tag 1, with the same element type
 * the refine reply uses.
 */
namespace PrayEquiptMsg
{
    /// <summary>
    /// A save's result: the equipment's attributes as saved.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Pray_Equipt_Arrt_Save")]
    public class Msg_S_C_Pray_Equipt_Arrt_Save : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// There is no setter, so readers take the list filled in place. When the reply carries no
        /// attribute it stays empty, never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sPrayEquiptAttr> _curList = new global::System.Collections.Generic.List<sPrayEquiptAttr>();
        [ProtoBuf.ProtoMember(1, Name = @"curList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sPrayEquiptAttr> curList
        {
            get { return _curList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
