/*
 * One body serves two requests: the message id chooses between asking for the fund view and
 * claiming a tier, and nIndex names the tier for a claim.
 */
namespace OpenServerFundation
{
    /// <summary>
    /// Server-opening fund: asks the view (msg 200) or claims tier nIndex, 1-based (msg 201).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C_S_OpenServerFundation_GetRewards")]
    public class Msg_C_S_OpenServerFundation_GetRewards : global::ProtoBuf.IExtensible
    {
        private int _nIndex;
        /// <summary>
        /// Required, so it is written even as 0; the first of the seven tiers goes out as 1.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nIndex
        {
            get { return _nIndex; }
            set { _nIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
