/*
 * One chest row of the daily-activity reply: four required ints for id, point threshold, state and
 * display item.
 */
namespace FuLiPackageMsg
{
    /// <summary>
    /// One chest: id, the points it needs, its state (0: too few points, 1: to open, 2: opened) and the item it shows.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sBoxAward")]
    public class sBoxAward : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has the same name and field number as nBoxId in Msg_C_S_Give_Award and
        /// Msg_S_C_Award_Success.
        /// </summary>
        private int _nBoxId;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nBoxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nBoxId
        {
            get { return _nBoxId; }
            set { _nBoxId = value; }
        }
        private int _nNeedPoint;
        /// <summary>
        /// Point threshold as a varint; required, so 0 is written rather than dropped.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nNeedPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nNeedPoint
        {
            get { return _nNeedPoint; }
            set { _nNeedPoint = value; }
        }
        private int _nBoxState;
        /// <summary>
        /// The state is a bare int; nothing here limits it to the three values, so other numbers
        /// pass through as they are.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nBoxState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nBoxState
        {
            get { return _nBoxState; }
            set { _nBoxState = value; }
        }
        private int _nItemId;
        /// <summary>
        /// An item id to show, an int like nId in sItemInfo.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nItemId
        {
            get { return _nItemId; }
            set { _nItemId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
