/*
 * Declares protobuf-net contracts for the WonderfulAct messages. Each class is a plain holder
 * whose numbered ProtoMember tags fix how it is read from and written to the protobuf wire format.
 * The classes carry no logic and share no state, and the serializer fills or reads them only
 * through their properties. Required members are written even at their default value. Optional
 * ones use a null backing field to mean absent and expose a Specified flag plus ShouldSerialize
 * and Reset hooks that protobuf-net finds by name. Repeated fields are getter-only lists created
 * with the object, and each class keeps wire fields it does not declare in its own extension
 * object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace WonderfulAct
{
    /// <summary>
    /// A single required int message. The ProtoContract Name feeds schema and type naming; the
    /// bytes on the wire depend only on the member tags.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "Msg_C_S_Open_Act_Type")]
    public class Msg_C_S_Open_Act_Type : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at 0, and because the member is required, 0 is still written rather than skipped.
        /// </summary>
        private int _nType;
        /// <summary>
        /// TwosComplement is plain varint encoding. For example, nType = 3 becomes the key byte
        /// 0x08 (field 1, wire type 0) followed by 0x03, two bytes in all. A negative value always
        /// takes ten bytes, because it is sign-extended to 64 bits before varint encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        /// <summary>
        /// Stays null until the serializer meets a tag this contract does not declare, or until
        /// GetExtensionObject is called with createIfMissing true. Those unknown fields are kept
        /// here so they are written back out on re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference. With createIfMissing false it can return null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Mixes required scalars, one optional string and one repeated list. Tag 2 is the only
    /// optional field, so it is the only member that can be left off the wire entirely.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "Msg_S_C_Grade_Act_Info")]
    public class Msg_S_C_Grade_Act_Info : global::ProtoBuf.IExtensible
    {
        private int _nLeftTime;
        private string _strHaveValue;
        private string _strActExp;
        private string _strImage;
        /// <summary>
        /// Created with the object and readonly, so classlist is never null. Deserializing into an
        /// instance that already holds items appends to this list rather than replacing it.
        /// </summary>
        private readonly List<sActGradeInfo> _classlist = new List<sActGradeInfo>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLeftTime
        {
            get { return _nLeftTime; }
            set { _nLeftTime = value; }
        }
        /// <summary>
        /// Optional field: a null backing value means the field is absent and is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"strHaveValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strHaveValue
        {
            // Returns "" when the field is absent, so readers never see null here. As a result, ""
            // cannot tell an absent field from one sent as an empty string; check
            // strHaveValueSpecified for that.
            get { return _strHaveValue ?? ""; }
            set { _strHaveValue = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool strHaveValueSpecified
        {
            get { return _strHaveValue != null; }
            // Acts only when the requested state differs from the current one. Setting true while
            // the backing field is null stores "", taken from the getter, so an empty string will
            // then be written. Setting false while a value is held drops it back to null. Setting
            // the same state again changes nothing.
            set { if (value == (_strHaveValue == null)) _strHaveValue = value ? this.strHaveValue : (string)null; }
        }
        /// <summary>
        /// protobuf-net calls this by name before writing tag 2. Returning false skips the field.
        /// </summary>
        private bool ShouldSerializestrHaveValue() { return strHaveValueSpecified; }
        /// <summary>
        /// Invoked by name to clear the field, which returns it to null and so to absent.
        /// </summary>
        private void ResetstrHaveValue() { strHaveValueSpecified = false; }

        /// <summary>
        /// Required, but the getter returns the raw backing field, so it is null until assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strActExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strActExp
        {
            get { return _strActExp; }
            set { _strActExp = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"strImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strImage
        {
            get { return _strImage; }
            set { _strImage = value; }
        }
        /// <summary>
        /// Repeated field with no setter. Each element is written as its own tag-5 entry, and an
        /// empty list writes nothing at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"classlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<sActGradeInfo> classlist
        {
            get { return _classlist; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// All scalar and string members are required here; the list is the only member that can
    /// produce no bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Msg_S_C_Limit_Shop_Act_Info")]
    public class Msg_S_C_Limit_Shop_Act_Info : global::ProtoBuf.IExtensible
    {
        private int _nLeftTime;
        private string _strActExp;
        private string _strImage;
        /// <summary>
        /// Readonly and created up front, so shoplist is never null and callers add to it in place.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sLimitShopInfo> _shoplist = new global::System.Collections.Generic.List<sLimitShopInfo>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLeftTime
        {
            get { return _nLeftTime; }
            set { _nLeftTime = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strActExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strActExp
        {
            get { return _strActExp; }
            set { _strActExp = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strImage
        {
            get { return _strImage; }
            set { _strImage = value; }
        }
        [global::ProtoBuf.ProtoMember(4, Name = @"shoplist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sLimitShopInfo> shoplist
        {
            get { return _shoplist; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Field declaration order here differs from tag order. Only the ProtoMember numbers decide how
    /// each value is identified on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Msg_S_C_Secret_Shop_Info")]
    public class Msg_S_C_Secret_Shop_Info : global::ProtoBuf.IExtensible
    {
        private int _nLeftTime;
        private string _strActExp;
        private string _strImage;
        private int _nUpdateTime;
        /// <summary>
        /// Holds elements of sSceretShopInfo, spelled as the type is declared. Like the other
        /// lists, it is appended to on deserialization.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sSceretShopInfo> _shoplist = new global::System.Collections.Generic.List<sSceretShopInfo>();
        private int _nUpdateNeedVcoin;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLeftTime
        {
            get { return _nLeftTime; }
            set { _nLeftTime = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strActExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strActExp
        {
            get { return _strActExp; }
            set { _strActExp = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strImage
        {
            get { return _strImage; }
            set { _strImage = value; }
        }
        /// <summary>
        /// A required int, written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nUpdateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nUpdateTime
        {
            get { return _nUpdateTime; }
            set { _nUpdateTime = value; }
        }
        [global::ProtoBuf.ProtoMember(5, Name = @"shoplist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sSceretShopInfo> shoplist
        {
            get { return _shoplist; }
        }
        /// <summary>
        /// Tag 6 comes after the list's tag 5. Renumbering any member would make existing encoded
        /// data map to the wrong property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"nUpdateNeedVcoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nUpdateNeedVcoin
        {
            get { return _nUpdateNeedVcoin; }
            set { _nUpdateNeedVcoin = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Unlike Msg_S_C_Grade_Act_Info, every non-list member here is required, strHaveValue
    /// included.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Msg_S_C_Rank_Act_Info")]
    public class Msg_S_C_Rank_Act_Info : global::ProtoBuf.IExtensible
    {
        private int _nLeftTime;
        private string _strActExp;
        private string _strImage;
        private string _strHaveValue;
        private int _nSelfRank;
        private readonly List<sRankInfo> _ranklist = new global::System.Collections.Generic.List<sRankInfo>();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLeftTime
        {
            get { return _nLeftTime; }
            set { _nLeftTime = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strActExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strActExp
        {
            get { return _strActExp; }
            set { _strActExp = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strImage
        {
            get { return _strImage; }
            set { _strImage = value; }
        }
        /// <summary>
        /// Required here, with a plain getter that can return null, whereas the same-named optional
        /// field in Msg_S_C_Grade_Act_Info returns "" when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"strHaveValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strHaveValue
        {
            get { return _strHaveValue; }
            set { _strHaveValue = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"nSelfRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nSelfRank
        {
            get { return _nSelfRank; }
            set { _nSelfRank = value; }
        }
        /// <summary>
        /// Repeated tag 6. Its elements keep the order in which they were added or read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name = @"ranklist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<sRankInfo> ranklist
        {
            get { return _ranklist; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has only required scalars and strings and no lists, so every member is always written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Msg_S_C_Kill_Act_Info")]
    public class Msg_S_C_Kill_Act_Info : global::ProtoBuf.IExtensible
    {
        private int _nLeftTime;
        private string _strImage;
        private string _strActDesc;
        private int _nPosType;
        private string _strTitle;
        private string _strButton;
        private ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLeftTime
        {
            get { return _nLeftTime; }
            set { _nLeftTime = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strImage
        {
            get { return _strImage; }
            set { _strImage = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strActDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strActDesc
        {
            get { return _strActDesc; }
            set { _strActDesc = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nPosType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPosType
        {
            get { return _nPosType; }
            set { _nPosType = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"strTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strTitle
        {
            get { return _strTitle; }
            set { _strTitle = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"strButton", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strButton
        {
            get { return _strButton; }
            set { _strButton = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both ints are required, so even nType = 0 and nValue = 0 produce four bytes: 0x08 0x00 for
    /// tag 1 and 0x10 0x00 for tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Msg_C_S_Get_Award")]
    public class Msg_C_S_Get_Award : global::ProtoBuf.IExtensible
    {
        private int _nType;
        private int _nValue;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nValue
        {
            get { return _nValue; }
            set { _nValue = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one required int, nPos. The message always encodes to at least two bytes, even for
    /// 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Msg_C_S_Buy_Limit_Item")]
    public class Msg_C_S_Buy_Limit_Item : global::ProtoBuf.IExtensible
    {
        private int _nPos;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPos
        {
            get { return _nPos; }
            set { _nPos = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one required int, nShopId. It encodes the same way as Msg_C_S_Buy_Limit_Item, with
    /// its own tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Msg_C_S_Buy_Secret_Item")]
    public class Msg_C_S_Buy_Secret_Item : global::ProtoBuf.IExtensible
    {
        private int _nShopId;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nShopId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nShopId
        {
            get { return _nShopId; }
            set { _nShopId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The most involved contract here. It has two repeated lists, and two optional fields of
    /// different kinds: a string tracked by a null reference, and an int tracked by a nullable
    /// wrapper.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Msg_S_C_Luck_Round_Info")]
    public class Msg_S_C_Luck_Round_Info : global::ProtoBuf.IExtensible
    {
        private int _nLeftTime;
        private string _strActDesc;
        private readonly List<sLuckInfo> _lucklist = new global::System.Collections.Generic.List<sLuckInfo>();
        private readonly List<sAwardRecord> _awardlist = new global::System.Collections.Generic.List<sAwardRecord>();
        private string _strButton;
        private string _strAcrDesc2;
        /// <summary>
        /// The explicit null is the same as the default. The field starts absent until a value is
        /// assigned.
        /// </summary>
        private string _strItemDesc = null;
        private int _nState;
        /// <summary>
        /// A nullable int is used so that absent can be told apart from a sent 0.
        /// </summary>
        private int? _nCanGetState = null;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLeftTime
        {
            get { return _nLeftTime; }
            set { _nLeftTime = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strActDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strActDesc
        {
            get { return _strActDesc; }
            set { _strActDesc = value; }
        }
        [global::ProtoBuf.ProtoMember(3, Name = @"lucklist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sLuckInfo> lucklist
        {
            get { return _lucklist; }
        }
        [global::ProtoBuf.ProtoMember(4, Name = @"awardlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sAwardRecord> awardlist
        {
            get { return _awardlist; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"strButton", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strButton
        {
            get { return _strButton; }
            set { _strButton = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"strAcrDesc2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strAcrDesc2
        {
            get { return _strAcrDesc2; }
            set { _strAcrDesc2 = value; }
        }
        /// <summary>
        /// Optional string at tag 7. It follows the same presence rules as strHaveValue in
        /// Msg_S_C_Grade_Act_Info.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"strItemDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strItemDesc
        {
            get { return _strItemDesc ?? ""; }
            set { _strItemDesc = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool strItemDescSpecified
        {
            get { return _strItemDesc != null; }
            // Setting true while absent stores "" from the getter. Setting false while present
            // clears it to null.
            set { if (value == (_strItemDesc == null)) _strItemDesc = value ? this.strItemDesc : (string)null; }
        }
        private bool ShouldSerializestrItemDesc() { return strItemDescSpecified; }
        private void ResetstrItemDesc() { strItemDescSpecified = false; }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"nState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nState
        {
            get { return _nState; }
            set { _nState = value; }
        }
        /// <summary>
        /// Optional int at tag 9. It is written only when nCanGetStateSpecified is true.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"nCanGetState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCanGetState
        {
            // Reports 0 when absent. So a reading of 0 may mean either not sent or sent as 0;
            // nCanGetStateSpecified settles which.
            get { return _nCanGetState ?? default(int); }
            set { _nCanGetState = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nCanGetStateSpecified
        {
            get { return _nCanGetState != null; }
            // Setting true while null stores 0, via the getter, so a 0 will then be written.
            // Setting false while a value is held clears it to null.
            set { if (value == (_nCanGetState == null)) _nCanGetState = value ? this.nCanGetState : (int?)null; }
        }
        /// <summary>
        /// protobuf-net calls this by name to decide whether tag 9 is written.
        /// </summary>
        private bool ShouldSerializenCanGetState() { return nCanGetStateSpecified; }
        /// <summary>
        /// Clears tag 9 back to absent when protobuf-net resets the member by name.
        /// </summary>
        private void ResetnCanGetState() { nCanGetStateSpecified = false; }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// All non-list members are required. Unlike the Grade message, strHaveValue here is required
    /// and can be null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Msg_S_C_Loop_Act_Info")]
    public class Msg_S_C_Loop_Act_Info : global::ProtoBuf.IExtensible
    {
        private int _nLeftTime;
        private string _strActDesc;
        private string _strHaveValue;
        private int _nCanGiveNum;
        /// <summary>
        /// Readonly list, so awardlist is never null. New elements are appended when data is read
        /// into an existing instance.
        /// </summary>
        private readonly List<sActAward> _awardlist = new List<sActAward>();
        private string _strImage;
        private ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLeftTime
        {
            get { return _nLeftTime; }
            set { _nLeftTime = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"strActDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strActDesc
        {
            get { return _strActDesc; }
            set { _strActDesc = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strHaveValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strHaveValue
        {
            get { return _strHaveValue; }
            set { _strHaveValue = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nCanGiveNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCanGiveNum
        {
            get { return _nCanGiveNum; }
            set { _nCanGiveNum = value; }
        }
        /// <summary>
        /// Repeated tag 5. An empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"awardlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<sActAward> awardlist
        {
            get { return _awardlist; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"strImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strImage
        {
            get { return _strImage; }
            set { _strImage = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one required int, nType. It is always written, even as 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Msg_C_S_Give_Loop_Act_Award")]
    public class Msg_C_S_Give_Loop_Act_Award : global::ProtoBuf.IExtensible
    {
        private int _nType;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one required int, nPosId. Being required, it is written even when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Msg_S_C_Send_Luck_Round_PosId")]
    public class Msg_S_C_Send_Luck_Round_PosId : global::ProtoBuf.IExtensible
    {
        private int _nPosId;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPosId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPosId
        {
            get { return _nPosId; }
            set { _nPosId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one required int, nState. A negative value encodes to ten bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Msg_C_S_Auto_Luck")]
    public class Msg_C_S_Auto_Luck : global::ProtoBuf.IExtensible
    {
        private int _nState;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nState
        {
            get { return _nState; }
            set { _nState = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds only a repeated list. With an empty list the message encodes to zero bytes, and an
    /// empty message decodes back to an empty list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Msg_S_C_Add_Server_Log")]
    public class Msg_S_C_Add_Server_Log : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and never null. Reading into an instance that already holds records appends to
        /// them.
        /// </summary>
        private readonly List<sAwardRecord> _awardlist = new List<sAwardRecord>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, Name = @"awardlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<sAwardRecord> awardlist
        {
            get { return _awardlist; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
