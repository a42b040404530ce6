/*
 * Holds the one index the client serializes with protobuf-net to ask for a teleport; the server
 * reads it back from field 1.
 */
namespace Common
{
    /// <summary>
    /// Asks the server to take the player to the teleport menu's map nIndex.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_Common_Fly_To_Map")]
    public class Msg_C_S_Common_Fly_To_Map : global::ProtoBuf.IExtensible
    {
        private int _nIndex;
        /// <summary>
        /// Because the field is required, protobuf-net writes nIndex even when it is 0, so index 0
        /// still reaches the server. TwosComplement sends it as a plain varint.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nIndex
        {
            get { return _nIndex; }
            set { _nIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
