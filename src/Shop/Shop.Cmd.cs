/*
 * Declares protobuf-net message contracts: plain classes whose properties carry ProtoMember tags,
 * so protobuf-net can turn them into protobuf bytes and back. sShopItemInfo is used only as the
 * element type of Msg_S_C_Shop_Send_Item's repeated itemList, which nests it inside that message;
 * the other three messages are flat. Msg_C_S_Shop_Buy has one optional field, kept in a nullable
 * backing value with a Specified flag, so an absent field and an explicit zero can be told apart.
 * Each class also holds an extension object, so tags it does not declare are kept when read
 * instead of being lost.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Shop
{
    /// <summary>
    /// All six int fields are required, so all six are written on every serialize, even when they
    /// are zero. Tags 1 to 6 identify the fields on the wire, so renumbering them breaks any reader
    /// built against the current numbers.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"sShopItemInfo")]
    [Serializable]
    public class sShopItemInfo : global::ProtoBuf.IExtensible
    {
        private int _nID;
        private int _nItemID;
        private int _nPrice;
        private int _nCostID;
        private int _nNum;
        private int _nIsUse;
        /// <summary>
        /// TwosComplement writes a plain varint. A value of 5 takes one byte, but a negative value
        /// such as -1 is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nID
        {
            get { return _nID; }
            set { _nID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nItemID
        {
            get { return _nItemID; }
            set { _nItemID = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPrice
        {
            get { return _nPrice; }
            set { _nPrice = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nCostID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCostID
        {
            get { return _nCostID; }
            set { _nCostID = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"nNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nNum
        {
            get { return _nNum; }
            set { _nNum = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"nIsUse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nIsUse
        {
            get { return _nIsUse; }
            set { _nIsUse = value; }
        }
        /// <summary>
        /// Holds unknown fields read from the wire. GetExtensionObject below creates it only when
        /// called with createIfMissing true, so a message read without extra tags keeps null here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"Msg_C_S_Shop_Notify_Item")]
    [Serializable]
    public class Msg_C_S_Shop_Notify_Item : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This message has a single required member, so its encoding is always tag 1 followed by a
        /// varint. For example, nType 3 encodes as the two bytes 0x08 0x03.
        /// </summary>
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

    [global::ProtoBuf.ProtoContract(Name = @"Msg_S_C_Shop_Send_Item")]
    [Serializable]
    public class Msg_S_C_Shop_Send_Item : global::ProtoBuf.IExtensible
    {
        private int _nType;
        /// <summary>
        /// The list is readonly and created up front so that the get-only itemList can be filled:
        /// protobuf-net appends each decoded sShopItemInfo to this existing list.
        /// </summary>
        private readonly System.Collections.Generic.List<sShopItemInfo> _itemList = new System.Collections.Generic.List<sShopItemInfo>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        /// <summary>
        /// The list is repeated, not required, so an empty list writes no bytes. Each item is
        /// written as its own length-delimited sub-message under tag 2, and a reader gets an empty
        /// list, not null, when none arrive.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<sShopItemInfo> itemList
        {
            get { return _itemList; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"Msg_C_S_Shop_Buy")]
    [Serializable]
    public class Msg_C_S_Shop_Buy : global::ProtoBuf.IExtensible
    {
        private int _nID;
        private int _nCount;
        /// <summary>
        /// The field is nullable so that "never set" (null) differs from an explicit 0. The nParam1
        /// getter hides this difference by returning 0 for null.
        /// </summary>
        private int? _nParam1;

        /// <summary>
        /// 商品ID
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nID
        {
            get { return _nID; }
            set { _nID = value; }
        }
        /// <summary>
        /// 购买数量
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCount
        {
            get { return _nCount; }
            set { _nCount = value; }
        }
        /// <summary>
        /// Optional tag 3 is written only while nParam1Specified is true, so a buy message that
        /// never sets nParam1 carries only tags 1 and 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nParam1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nParam1
        {
            get { return _nParam1 ?? default(int); }
            set { _nParam1 = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nParam1Specified
        {
            get { return _nParam1 != null; }
            set
            {
                // The setter acts only when the flag would change, because value == (_nParam1 ==
                // null) holds just for true-on-null or false-on-set. Setting true on an unset
                // field stores nParam1, which reads 0, so the field becomes an explicit 0. Setting
                // false clears it back to null, and repeating the current state leaves the stored
                // value alone.
                if (value == (_nParam1 == null)) _nParam1 = value ? nParam1 : (int?)null;
            }
        }
        /// <summary>
        /// These follow the ShouldSerialize{Name} and Reset{Name} naming pattern that is looked up
        /// by name. Reset goes through the flag setter, so it nulls a set value and stops it from
        /// being written.
        /// </summary>
        private bool ShouldSerializenParam1() { return nParam1Specified; }
        private void ResetnParam1() { nParam1Specified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"Msg_S_C_Num_Item")]
    [Serializable]
    public class Msg_S_C_Num_Item : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The count is required, so a count of 0 is still written as 0x08 0x00 rather than
        /// omitted.
        /// </summary>
        private int _nCount;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCount
        {
            get { return _nCount; }
            set { _nCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
