/*
 * Request body for saving refined attributes. It names no attribute, only the bag position as
 * required field 1.
 */
namespace PrayEquiptMsg
{
    /// <summary>
    /// Keeps the last refined attributes of the equipment at bag position nPos.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_Pray_Equipt_Arrt_Save")]
    public class Msg_C_S_Pray_Equipt_Arrt_Save : global::ProtoBuf.IExtensible
    {
        private int _nPos;
        /// <summary>
        /// Same tag and encoding as nPos in the refine request, so both requests give the position
        /// the same way.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPos
        {
            get { return _nPos; }
            set { _nPos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
