/*
 * One day of the seven-day login rewards: its items and a state string, at fields 1 and 2.
 */
namespace FuLiPackageMsg
{
    /// <summary>
    /// One login day: its awards and state (E: claimable, D: not yet, O: claimed).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sQrhlDay")]
    public class sQrhlDay : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Despite the name listLimit, this list holds sItemInfo items, unlike the listLimit of the
        /// reply types, which hold reward rows.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sItemInfo> _listLimit = new global::System.Collections.Generic.List<sItemInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"listLimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sItemInfo> listLimit
        {
            get { return _listLimit; }
        }
        private string _strBtn = "";
        /// <summary>
        /// Required string, empty by default, so the state is written even when empty.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strBtn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strBtn
        {
            get { return _strBtn; }
            set { _strBtn = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
