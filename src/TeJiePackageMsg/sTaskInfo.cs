/*
 * Describes one task entry sent in Msg_S_C_TeJie_Task_Info and Msg_S_C_TeJie_Task_Up: a required
 * level, name, description and button-state string, plus repeated award and boss lists. Tag
 * numbers do not follow declaration order: the lists use 6 and 7, while strButtonState, declared
 * last, uses 4.
 */
using System.Collections.Generic;

namespace TeJiePackageMsg
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sTaskInfo")]
    public class sTaskInfo : global::ProtoBuf.IExtensible
    {
        private int _nNeedLevel;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nNeedLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nNeedLevel
        {
            get { return _nNeedLevel; }
            set { _nNeedLevel = value; }
        }
        private string _strTaskName;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strTaskName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strTaskName
        {
            get { return _strTaskName; }
            set { _strTaskName = value; }
        }
        private string _strDes;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strDes
        {
            get { return _strDes; }
            set { _strDes = value; }
        }
        /// <summary>
        /// Get-only lists are filled in place while decoding; an award list of three sAward entries
        /// is written as three separate tag-6 fields, each length-prefixed.
        /// </summary>
        private readonly List<sAward> _listAward = new List<sAward>();
        [ProtoBuf.ProtoMember(6, Name = @"listAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<sAward> listAward
        {
            get { return _listAward; }
        }
        /// <summary>
        /// Same pattern at tag 7 for sBossInfo entries; an empty list leaves no bytes and reads
        /// back as an empty list.
        /// </summary>
        private readonly List<sBossInfo> _listBossInfo = new List<sBossInfo>();
        [ProtoBuf.ProtoMember(7, Name = @"listBossInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<sBossInfo> listBossInfo
        {
            get { return _listBossInfo; }
        }
        /// <summary>
        /// The wire identifies this field by tag 4, not by its place in the class, so moving the
        /// declaration changes nothing, while renumbering it breaks data written with the old
        /// number.
        /// </summary>
        private string _strButtonState;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"strButtonState", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strButtonState
        {
            get { return _strButtonState; }
            set { _strButtonState = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
