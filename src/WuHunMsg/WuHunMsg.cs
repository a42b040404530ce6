/*
 * Declares protobuf-net contracts for the WuHunMsg messages. A small three-int record type,
 * sArrtInfo, is reused as the element type of two repeated lists in another message. All scalar
 * members are required, so each is written even at 0. The lists are getter-only and created with
 * the object. The classes hold data only and call nothing, and each keeps wire fields it does not
 * declare in its own extension object for round-tripping.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace WuHunMsg
{
    /// <summary>
    /// Three required ints, encoded as tags 1 to 3. Both bounds are stored exactly as given; any
    /// ordering between them is up to whatever fills the object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"sArrtInfo")]
    public class sArrtInfo : global::ProtoBuf.IExtensible
    {

        private int _nAttrType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nAttrType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nAttrType
        {
            get { return _nAttrType; }
            set { _nAttrType = value; }
        }
        private int _nMinValue;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nMinValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMinValue
        {
            get { return _nMinValue; }
            set { _nMinValue = value; }
        }
        private int _nMaxValue;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nMaxValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMaxValue
        {
            get { return _nMaxValue; }
            set { _nMaxValue = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Eight required ints and two repeated lists of sArrtInfo. Every int is written even when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Msg_S_C_FirstPay_View")]
    public class Msg_S_C_FirstPay_View : global::ProtoBuf.IExtensible
    {
        private int _nRank;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nRank
        {
            get { return _nRank; }
            set { _nRank = value; }
        }

        private int _nLevel;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLevel
        {
            get { return _nLevel; }
            set { _nLevel = value; }
        }
        private int _nProb;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nProb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nProb
        {
            get { return _nProb; }
            set { _nProb = value; }
        }
        private int _nprobVip;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nprobVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nprobVip
        {
            get { return _nprobVip; }
            set { _nprobVip = value; }
        }
        /// <summary>
        /// Declared here but bound to tag 9 further down. Where a field is declared has no effect
        /// on the encoding; the tag number alone identifies it.
        /// </summary>
        private readonly List<sArrtInfo> _curArrInfo = new List<sArrtInfo>();
        private int _nMana;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"nMana", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMana
        {
            get { return _nMana; }
            set { _nMana = value; }
        }
        private int _nManaMax;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"nManaMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nManaMax
        {
            get { return _nManaMax; }
            set { _nManaMax = value; }
        }
        private int _nNeedMana;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"nNeedMana", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nNeedMana
        {
            get { return _nNeedMana; }
            set { _nNeedMana = value; }
        }
        private int _nNeedMoney;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"nNeedMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nNeedMoney
        {
            get { return _nNeedMoney; }
            set { _nNeedMoney = value; }
        }
        /// <summary>
        /// Each sArrtInfo element is written as its own length-delimited tag-9 entry. Reading into
        /// an existing instance appends to the list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name = @"curArrInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<sArrtInfo> curArrInfo
        {
            get { return _curArrInfo; }
        }

        private readonly List<sArrtInfo> _nextArrInfo = new List<sArrtInfo>();
        /// <summary>
        /// A separate list from curArrInfo, on tag 10. Swapping the two tag numbers would swap
        /// their contents when reading data written under the current numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, Name = @"nextArrInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<sArrtInfo> nextArrInfo
        {
            get { return _nextArrInfo; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single required int message. nType = 0 still encodes as the two bytes 0x08 0x00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Msg_S_C_Shop_Type")]
    public class Msg_S_C_Shop_Type : global::ProtoBuf.IExtensible
    {
        private int _nType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
