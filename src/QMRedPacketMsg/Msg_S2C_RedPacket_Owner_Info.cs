/*
 * Reply body naming the red packet given out: its type and three fields about the giver, all
 * required, under tags 1 to 4.
 */
namespace QMRedPacketMsg
{
    /// <summary>
    /// The red packet given out: its type and the giver (name "name_title", job, gender).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S2C_RedPacket_Owner_Info")]
    public class Msg_S2C_RedPacket_Owner_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A plain varint. A negative value would take ten bytes on the wire.
        /// </summary>
        private int _nType;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        /// <summary>
        /// Initialized empty, so the name is never null before a read. Because the field is
        /// required, an empty name is still written.
        /// </summary>
        private string _strPlayerName = "";
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strPlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strPlayerName
        {
            get { return _strPlayerName; }
            set { _strPlayerName = value; }
        }
        /// <summary>
        /// Job and gender both come as raw ints with no mapping here. Each is required, so a 0 is
        /// sent explicitly.
        /// </summary>
        private int _nJob;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nJob
        {
            get { return _nJob; }
            set { _nJob = value; }
        }
        private int _nGender;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nGender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nGender
        {
            get { return _nGender; }
            set { _nGender = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
