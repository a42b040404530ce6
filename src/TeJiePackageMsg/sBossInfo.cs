/*
 * Holds one element of sTaskInfo.listBossInfo: a required flag bKill at tag 1 and two required
 * strings, strName and strImage, at tags 2 and 3.
 */
namespace TeJiePackageMsg
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sBossInfo")]
    public class sBossInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A bool is written as a varint, so bKill true encodes as 0x08 0x01 and false as 0x08
        /// 0x00; IsRequired keeps the false case on the wire.
        /// </summary>
        private bool _bKill;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bKill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bKill
        {
            get { return _bKill; }
            set { _bKill = value; }
        }
        /// <summary>
        /// Strings travel as length-delimited fields, so strName is written with the tag byte 0x12
        /// (tag 2, wire type 2) before its length.
        /// </summary>
        private string _strName;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strName
        {
            get { return _strName; }
            set { _strName = value; }
        }
        private string _strImage;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strImage
        {
            get { return _strImage; }
            set { _strImage = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
