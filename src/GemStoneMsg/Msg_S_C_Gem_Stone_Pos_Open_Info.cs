/*
 * A reply made of one repeated field whose entries are sGemStonePosOpenInfo sub-messages, each
 * written length-prefixed as DataFormat.Default asks.
 */
namespace GemStoneMsg
{
    /// <summary>
    /// The tower floor that unlocks gems on each equipment position.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_Gem_Stone_Pos_Open_Info")]
    public class Msg_S_C_Gem_Stone_Pos_Open_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Decoding appends to this list. No code here sorts it or removes duplicate positions, so
        /// the sender decides the order and whether positions repeat.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sGemStonePosOpenInfo> _stonePosList = new global::System.Collections.Generic.List<sGemStonePosOpenInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"stonePosList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sGemStonePosOpenInfo> stonePosList
        {
            get { return _stonePosList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
