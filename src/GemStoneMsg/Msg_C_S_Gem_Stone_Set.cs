/*
 * An inlay request with three required ints: the equipment position and the slot type that receive
 * the gem, then the bag position the gem comes from.
 */
namespace GemStoneMsg
{
    /// <summary>
    /// Inlays the gem at bag position nPos into the slot of type nType on the equipment position nPosSet.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_Gem_Stone_Set")]
    public class Msg_C_S_Gem_Stone_Set : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// nPosSet and nPos are both positions, but of different places (equipment and bag).
        /// Swapping them still builds a valid message, with another meaning.
        /// </summary>
        private int _nPosSet;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPosSet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPosSet
        {
            get { return _nPosSet; }
            set { _nPosSet = value; }
        }
        private int _nType;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        /// <summary>
        /// Field 3; like the other fields it is required, so a value of 0 is still written.
        /// </summary>
        private int _nPos;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPos
        {
            get { return _nPos; }
            set { _nPos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
