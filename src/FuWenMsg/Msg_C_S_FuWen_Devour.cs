/*
 * Rune feeding request: one slot position and a list of bag positions whose runes go into it.
 */
namespace FuWenMsg
{
    /// <summary>
    /// Feeds the runes at the bag positions in posList to the rune slot nPos.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_FuWen_Devour")]
    public class Msg_C_S_FuWen_Devour : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Target slot, required, so position 0 is still written.
        /// </summary>
        private int _nPos;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPos
        {
            get { return _nPos; }
            set { _nPos = value; }
        }
        /// <summary>
        /// Not packed: each position goes out as its own field 2 entry; an empty list sends only
        /// nPos, and repeated positions are not removed here.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _posList = new global::System.Collections.Generic.List<int>();
        [ProtoBuf.ProtoMember(2, Name = @"posList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> posList
        {
            get { return _posList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
