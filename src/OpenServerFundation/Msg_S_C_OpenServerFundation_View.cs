/*
 * Describes the server-opening fund panel: what buying the fund costs, whether it has been bought,
 * how long is left, and one sFundationAward per tier. The three scalars are required and always
 * written; the tier list is repeated and filled in place through the getter.
 */
namespace OpenServerFundation
{
    /// <summary>
    /// Server-opening fund (talk 11): price, buy state (D: to buy, O: bought), seconds left, and the seven tiers.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_S_C_OpenServerFundation_View")]
    public class Msg_S_C_OpenServerFundation_View : global::ProtoBuf.IExtensible
    {
        private int _nNeedPay;
        /// <summary>
        /// The price to buy the fund, as a signed varint.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nNeedPay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nNeedPay
        {
            get { return _nNeedPay; }
            set { _nNeedPay = value; }
        }
        private string _strBtn = "";
        /// <summary>
        /// Only two values are named: D while the fund is still to buy, O once bought.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strBtn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strBtn
        {
            get { return _strBtn; }
            set { _strBtn = value; }
        }
        private int _nRemainTime;
        /// <summary>
        /// Seconds left as a plain int; for example 90061 is 1 day, 1 hour, 1 minute and 1 second.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nRemainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nRemainTime
        {
            get { return _nRemainTime; }
            set { _nRemainTime = value; }
        }
        private readonly global::System.Collections.Generic.List<sFundationAward> _listLimit = new global::System.Collections.Generic.List<sFundationAward>();
        /// <summary>
        /// Holds the seven tiers; an empty list writes no bytes and decodes back to an empty list.
        /// </summary>
        [ProtoBuf.ProtoMember(4, Name = @"listLimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sFundationAward> listLimit
        {
            get { return _listLimit; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
