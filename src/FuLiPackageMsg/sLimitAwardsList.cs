/*
 * One check-in reward row: the day count it needs, its items as sItemInfo, and a state string.
 */
namespace FuLiPackageMsg
{
    /// <summary>
    /// One check-in reward: the days it needs, its items and state (E: claimable, D: not yet, O: claimed).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sLimitAwardsList")]
    public class sLimitAwardsList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Days needed, field 1; the reply's own nCount at its field 2 is the count checked in so
        /// far.
        /// </summary>
        private int _nCount;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCount
        {
            get { return _nCount; }
            set { _nCount = value; }
        }
        /// <summary>
        /// Getter-only list, created with the object, so reading code never meets null; a row with
        /// no items writes no field 2.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sItemInfo> _listItem = new global::System.Collections.Generic.List<sItemInfo>();
        [ProtoBuf.ProtoMember(2, Name = @"listItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sItemInfo> listItem
        {
            get { return _listItem; }
        }
        private string _strBtn = "";
        /// <summary>
        /// State letter as a required string, empty by default, at field 3 rather than 4 as in the
        /// level and fund rows.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strBtn", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
