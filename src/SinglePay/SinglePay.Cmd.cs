/*
 * Declares protobuf-net contracts for a tiered reward view, a claim request carrying one index and
 * a single-flag tip message. Msg_S_C_SinglePay_View nests two levels deep: its listLimit holds
 * sLimitRewardsList entries, and each entry holds an nPayLimit, a strBtn string and its own
 * listItem of sItemList records. One serialize of the view therefore writes the whole tree as
 * nested length-delimited sub-messages. Every field here is either a required scalar or a repeated
 * list, and none has a Specified flag, so each scalar is written even at its default value.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SinglePay
{
    [global::ProtoBuf.ProtoContract(Name = @"Msg_C_S_SinglePay_GetRewards")]
    [Serializable]
    public class Msg_C_S_SinglePay_GetRewards : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The index is required on tag 1, so nIndex 0 is written explicitly as 0x08 0x00 rather
        /// than left out.
        /// </summary>
        private int _nIndex;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nIndex
        {
            get { return _nIndex; }
            set { _nIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 充值档位奖励
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"sItemList")]
    [Serializable]
    public class sItemList : global::ProtoBuf.IExtensible
    {
        private int _nId;
        private int _nNum;
        /// <summary>
        /// bBind is an int on the wire, not a bool, so any int value round-trips, not only 0 and 1.
        /// </summary>
        private int _bBind;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nId
        {
            get { return _nId; }
            set { _nId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nNum
        {
            get { return _nNum; }
            set { _nNum = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"bBind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bBind
        {
            get { return _bBind; }
            set { _bBind = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 充值档位
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"sLimitRewardsList")]
    [Serializable]
    public class sLimitRewardsList : global::ProtoBuf.IExtensible
    {
        private int _nPayLimit;
        private string _strBtn;
        /// <summary>
        /// The list is pre-created and readonly so the get-only listItem can be filled by
        /// appending. Each sLimitRewardsList instance creates its own list, so adding to one
        /// entry's listItem does not touch another entry's list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sItemList> _listItem = new global::System.Collections.Generic.List<sItemList>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPayLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPayLimit
        {
            get { return _nPayLimit; }
            set { _nPayLimit = value; }
        }
        /// <summary>
        /// Repeated tag 2: an entry with no items writes no tag-2 bytes at all, and a reader then
        /// sees an empty listItem, not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"listItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<sItemList> listItem
        {
            get { return _listItem; }
        }
        /// <summary>
        /// strBtn has tag 3 even though its backing field is declared before the list. Wire order
        /// follows the tag numbers, so strBtn is written after the list items.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strBtn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strBtn
        {
            get { return _strBtn; }
            set { _strBtn = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"Msg_S_C_SinglePay_View")]
    [Serializable]
    public class Msg_S_C_SinglePay_View : global::ProtoBuf.IExtensible
    {
        private int _nBeginTime;
        private int _nEndTime;
        /// <summary>
        /// Each element is written as a tag-3 sub-message that itself contains tag-2 item
        /// sub-messages. The encoded view therefore grows with the number of tiers plus the total
        /// item count across all of them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<sLimitRewardsList> _listLimit = new global::System.Collections.Generic.List<sLimitRewardsList>();
        /// <summary>
        /// Both times are plain 32-bit ints under required tags 1 and 2 and are stored exactly as
        /// given. Any unit or ordering between them is up to the code that fills them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nBeginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nBeginTime
        {
            get { return _nBeginTime; }
            set { _nBeginTime = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nEndTime
        {
            get { return _nEndTime; }
            set { _nEndTime = value; }
        }
        [global::ProtoBuf.ProtoMember(3, Name = @"listLimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<sLimitRewardsList> listLimit
        {
            get { return _listLimit; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"Msg_S_C_SinglePay_Tip")]
    [Serializable]
    public class Msg_S_C_SinglePay_Tip : global::ProtoBuf.IExtensible
    {
        private bool _bState;
        /// <summary>
        /// A bool with DataFormat.Default encodes as a varint 0 or 1. Because it is required, false
        /// is still written as 0x08 0x00, so the message is never empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bState", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bState
        {
            get { return _bState; }
            set { _bState = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
