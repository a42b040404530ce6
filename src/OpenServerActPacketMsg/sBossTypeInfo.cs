/*
 * Groups one boss type on the boss-kill page: the bosses to kill, the awards for them, the state
 * of its button and where that button leads. The two lists are repeated fields filled in place;
 * the two strings are required and always written.
 */
namespace OpenServerActPacketMsg
{
    /// <summary>
    /// One boss type: its bosses, awards, button state (E: claim, D: go and kill, O: claimed) and where the go button leads (an event: link or a place to fly to).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sBossTypeInfo")]
    public class sBossTypeInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each sBossInfo carries its own kill state, kept apart from the type's button state
        /// below.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sBossInfo> _listBossInfo = new global::System.Collections.Generic.List<sBossInfo>();
        [ProtoBuf.ProtoMember(1, Name = @"listBossInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sBossInfo> listBossInfo
        {
            get { return _listBossInfo; }
        }
        private readonly global::System.Collections.Generic.List<sActAward> _listAward = new global::System.Collections.Generic.List<sActAward>();
        /// <summary>
        /// Awards of this type in wire order, using the same sActAward shape the discount gifts
        /// use.
        /// </summary>
        [ProtoBuf.ProtoMember(2, Name = @"listAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sActAward> listAward
        {
            get { return _listAward; }
        }
        private string _strButtonState = "";
        /// <summary>
        /// One letter chooses the button; only the go-and-kill state D makes use of strClickUrl.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strButtonState", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strButtonState
        {
            get { return _strButtonState; }
            set { _strButtonState = value; }
        }
        private string _strClickUrl = "";
        /// <summary>
        /// Holds one of two forms in a single string: an event: link, or a place to fly to.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"strClickUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strClickUrl
        {
            get { return _strClickUrl; }
            set { _strClickUrl = value; }
        }
        /// <summary>
        /// Unknown fields from the peer land here and are written back out if this object is
        /// serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
