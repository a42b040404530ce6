/*
 * The entry type shared by the friend, guild and nearby-player replies. It has six required
 * fields: two strings written as length-prefixed UTF-8 and four ints written as varints, with
 * unknown fields kept in an extension store.
 */
namespace GroupMsg
{
    /// <summary>
    /// A player offered for a team (nearby, friend or guild member): name, level, job, power, guild, and the team it is in (0: none).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sGroupCommonInfo")]
    public class sGroupCommonInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1; DataFormat.Default on a string means a length-prefixed UTF-8 value.
        /// </summary>
        private string _strName;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strName
        {
            get { return _strName; }
            set { _strName = value; }
        }
        /// <summary>
        /// Level and the other ints use TwosComplement, which makes them plain varints in which a
        /// negative value costs ten bytes.
        /// </summary>
        private int _nLevel;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLevel
        {
            get { return _nLevel; }
            set { _nLevel = value; }
        }
        /// <summary>
        /// The job comes as a raw int; turning it into a job name is up to the code that reads it.
        /// </summary>
        private int _nJob;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nJob
        {
            get { return _nJob; }
            set { _nJob = value; }
        }
        /// <summary>
        /// nPower is a 32-bit int, so a power above int.MaxValue cannot travel in this field.
        /// </summary>
        private int _nPower;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPower
        {
            get { return _nPower; }
            set { _nPower = value; }
        }
        private string _strGuildName;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"strGuildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strGuildName
        {
            get { return _strGuildName; }
            set { _strGuildName = value; }
        }
        /// <summary>
        /// Has the same meaning as sGroupNearGroupInfo.nGroupID, but this class sends it as field
        /// 6, not field 7.
        /// </summary>
        private int _nGroupID;
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"nGroupID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nGroupID
        {
            get { return _nGroupID; }
            set { _nGroupID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
