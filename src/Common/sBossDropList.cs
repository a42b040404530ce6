/*
 * Wraps a single required item id, tag 1, written as a plain varint, so it can travel as one
 * element of a repeated drop list. Unknown tags read with it stay in extensionObject and are
 * written back out.
 */
namespace Common
{
    /// <summary>
    /// One item a boss can drop.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sBossDropList")]
    public class sBossDropList : global::ProtoBuf.IExtensible
    {
        private int _nItemId;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
