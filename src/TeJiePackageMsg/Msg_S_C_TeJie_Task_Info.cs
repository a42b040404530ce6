/*
 * Combines a required integer nCurTask at field 1 with a repeated list of sTaskInfo entries at
 * field 2, where each task is a separate nested message carrying tag 2.
 */
using System.Collections.Generic;

namespace TeJiePackageMsg
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_TeJie_Task_Info")]
    public class Msg_S_C_TeJie_Task_Info : global::ProtoBuf.IExtensible
    {
        private int _nCurTask;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nCurTask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCurTask
        {
            get { return _nCurTask; }
            set { _nCurTask = value; }
        }
        /// <summary>
        /// Get-only, so decoding fills this same list; with no entries the field is simply absent,
        /// which a reader sees as an empty list rather than null.
        /// </summary>
        private readonly List<sTaskInfo> _listTask = new List<sTaskInfo>();
        [ProtoBuf.ProtoMember(2, Name = @"listTask", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<sTaskInfo> listTask
        {
            get { return _listTask; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
