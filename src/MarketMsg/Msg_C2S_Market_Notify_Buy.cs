/*
 * Request that buys one listing. Its only field is strMarketID, the same text id a listing carries
 * in sMarketInfo, written as a length-prefixed string under tag 1.
 */
namespace MarketMsg
{
    /// <summary>
    /// Buys the auction listing strMarketID.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"Msg_C2S_Market_Notify_Buy")]
    public class Msg_C2S_Market_Notify_Buy : global::ProtoBuf.IExtensible
    {
        private string _strMarketID;
        /// <summary>
        /// Tag 1, not the Name text, fixes the wire layout: renaming the property changes nothing
        /// the server sees, but a new tag number breaks the exchange.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strMarketID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strMarketID
        {
            get { return _strMarketID; }
            set { _strMarketID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
