/*
 * Groups eleven required integers, nHp and five nMin/nMax pairs, as protobuf fields 1 to 11 in the
 * order they are declared. sTeJieInfo carries a list of these under its field 10. Because every
 * field has IsRequired set, even a fresh instance with all zeros encodes all eleven fields.
 */
namespace TeJiePackageMsg
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sAttInfo")]
    public class sAttInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 uses plain varint encoding: an nHp of 300 is written as 0x08 0xAC 0x02, since
        /// 300 splits into the 7-bit groups 44 and 2, with the high bit set on the first byte.
        /// </summary>
        private int _nHp;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nHp
        {
            get { return _nHp; }
            set { _nHp = value; }
        }
        /// <summary>
        /// Tags 2 and 3 pair nMinDC with nMaxDC; the setters accept any int, so whatever pair the
        /// sender writes is read back as it was.
        /// </summary>
        private int _nMinDC;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nMinDC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMinDC
        {
            get { return _nMinDC; }
            set { _nMinDC = value; }
        }
        private int _nMaxDC;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nMaxDC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMaxDC
        {
            get { return _nMaxDC; }
            set { _nMaxDC = value; }
        }
        /// <summary>
        /// Tags 4 to 11 follow the same min-then-max pattern, each pair on consecutive numbers;
        /// changing a number here stops data written with the old number from being read into this
        /// field.
        /// </summary>
        private int _nMinMC;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nMinMC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMinMC
        {
            get { return _nMinMC; }
            set { _nMinMC = value; }
        }
        private int _nMaxMC;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"nMaxMC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMaxMC
        {
            get { return _nMaxMC; }
            set { _nMaxMC = value; }
        }
        private int _nMinSC;
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"nMinSC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMinSC
        {
            get { return _nMinSC; }
            set { _nMinSC = value; }
        }
        private int _nMaxSC;
        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"nMaxSC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMaxSC
        {
            get { return _nMaxSC; }
            set { _nMaxSC = value; }
        }
        /// <summary>
        /// TwosComplement means a negative value such as -1 takes ten bytes after its tag, unlike
        /// the ZigZag format.
        /// </summary>
        private int _nMinAC;
        [ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"nMinAC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMinAC
        {
            get { return _nMinAC; }
            set { _nMinAC = value; }
        }
        private int _nMaxAC;
        [ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"nMaxAC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMaxAC
        {
            get { return _nMaxAC; }
            set { _nMaxAC = value; }
        }
        private int _nMinMAC;
        [ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"nMinMAC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMinMAC
        {
            get { return _nMinMAC; }
            set { _nMinMAC = value; }
        }
        private int _nMaxMAC;
        [ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"nMaxMAC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMaxMAC
        {
            get { return _nMaxMAC; }
            set { _nMaxMAC = value; }
        }
        /// <summary>
        /// Unknown fields read with this entry are kept here for re-encoding.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
