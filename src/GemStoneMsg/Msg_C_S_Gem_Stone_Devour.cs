/*
 * Builds a request that feeds bag gems into a socketed gem. Two required ints pick the target by
 * equipment position and slot type, and a repeated int field lists the bag positions to use up.
 */
namespace GemStoneMsg
{
    /// <summary>
    /// Feeds the gems at the bag positions in posList to the gem of type nType on the equipment position nPosDevour.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_Gem_Stone_Devour")]
    public class Msg_C_S_Gem_Stone_Devour : global::ProtoBuf.IExtensible
    {
        private int _nPosDevour;
        /// <summary>
        /// The field is required and uses TwosComplement, so it is written as a varint even when it
        /// is 0, and a negative number takes ten bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPosDevour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPosDevour
        {
            get { return _nPosDevour; }
            set { _nPosDevour = value; }
        }
        private int _nType;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        /// <summary>
        /// The list is created with the object and never replaced: callers fill it, and
        /// protobuf-net appends decoded values to it. Each entry goes out as its own unpacked field
        /// 3, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _posList = new global::System.Collections.Generic.List<int>();
        [ProtoBuf.ProtoMember(3, Name = @"posList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> posList
        {
            get { return _posList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
