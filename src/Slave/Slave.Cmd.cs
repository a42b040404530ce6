/*
 * Declares protobuf-net contracts for the Slave messages: creating one, setting its state, using
 * and removing items by position, and an info record. The request messages are small and all their
 * fields are required except nNum in Msg_C_S_Slave_BagUse. Msg_S_C_Slave_Info makes every field
 * except nID optional. Each optional member pairs a nullable backing field with a Specified flag
 * and private ShouldSerialize/Reset methods, so only fields that were set are written and a reader
 * can tell which ones arrived. Getters of unset fields return 0, or an empty string for mName, so
 * reading without checking the flag cannot tell unset from zero.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Slave
{
    [global::ProtoBuf.ProtoContract(Name = @"Msg_C_S_Create_Slave")]
    [Serializable]
    public class Msg_C_S_Create_Slave : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both fields are required, so zero values are written too. For example, nJob 2 with
        /// nGender 0 encodes as 08 02 10 00.
        /// </summary>
        private int _nJob;
        private int _nGender;
        /// <summary>
        /// 职业
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nJob
        {
            get { return _nJob; }
            set { _nJob = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nGender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nGender
        {
            get { return _nGender; }
            set { _nGender = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"Msg_C_S_Set_Slave_State")]
    [Serializable]
    public class Msg_C_S_Set_Slave_State : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The value is a required int on tag 1 and is passed through as is, so any range rules for
        /// nState live with the code that sends and reads it.
        /// </summary>
        private int _nState;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nState
        {
            get { return _nState; }
            set { _nState = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 使用物品
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Msg_C_S_Slave_BagUse")]
    [Serializable]
    public class Msg_C_S_Slave_BagUse : global::ProtoBuf.IExtensible
    {
        private int _nPos;
        /// <summary>
        /// nPos is required but nNum is optional. A message that never touches nNum writes only tag
        /// 1, and a reader then sees nNum as 0 with nNumSpecified false.
        /// </summary>
        private int? _nNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPos
        {
            get { return _nPos; }
            set { _nPos = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nNum
        {
            get { return _nNum ?? default(int); }
            set { _nNum = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nNumSpecified
        {
            get { return _nNum != null; }
            set
            {
                // The setter is a guarded toggle: true on an unset nNum stores 0, false on a set
                // one clears it to null, and repeating the current state does nothing. So setting
                // true on an nNum already holding 5 keeps the 5.
                if (value == (_nNum == null)) _nNum = value ? nNum : (int?)null;
            }
        }
        /// <summary>
        /// ShouldSerializenNum mirrors the flag, so nNum is emitted exactly when a value is stored.
        /// ResetnNum clears through the flag setter and leaves the getter returning 0.
        /// </summary>
        private bool ShouldSerializenNum() { return nNumSpecified; }
        private void ResetnNum() { nNumSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"Msg_C_S_Slave_Undress_Item")]
    [Serializable]
    public class Msg_C_S_Slave_Undress_Item : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The position is required on tag 1 alone, so position 0 is written as 08 00 instead of
        /// being left out.
        /// </summary>
        private int _nPos;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPos
        {
            get { return _nPos; }
            set { _nPos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"Msg_S_C_Slave_Info")]
    [Serializable]
    public class Msg_S_C_Slave_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// nID is the only required member, so the smallest valid Info is tag 1 alone. Each of the
        /// other thirteen fields is written only when its Specified flag is true.
        /// </summary>
        private int _nID;
        /// <summary>
        /// These are nullable backing fields where null means not set or not received. The public
        /// getters flatten null to 0, and the Specified flags expose the difference.
        /// </summary>
        private int? _nJob;
        private int? _nGender;
        private string _mName;
        private int? _nLevel;
        private int? _nPower;
        private int? _nHP;
        private int? _maxHP;
        private int? _nExp;
        private int? _maxExp;
        private int? _nState;
        private int? _nWuhunJieShu;
        private int? _nWuhunLevel;
        private int? _nReliveCd;

        /// <summary>
        /// 从仆ID
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nID
        {
            get { return _nID; }
            set { _nID = value; }
        }
        /// <summary>
        /// 职业
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nJob
        {
            // The getter returns 0 when unset; check nJobSpecified to tell that apart from a real
            // job value of 0.
            get { return _nJob ?? default(int); }
            set { _nJob = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nJobSpecified
        {
            get { return _nJob != null; }
            set
            {
                // Turning the flag on for an unset nJob stores the getter's 0 as an explicit
                // value. Turning it off nulls the field, and any call that matches the current
                // state is a no-op.
                if (value == (_nJob == null)) _nJob = value ? nJob : (int?)null;
            }
        }
        /// <summary>
        /// ShouldSerializenJob returns the flag, so tag 2 appears in the output only while a job is
        /// stored. ResetnJob drops it by clearing the flag.
        /// </summary>
        private bool ShouldSerializenJob() { return nJobSpecified; }
        private void ResetnJob() { nJobSpecified = false; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nGender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nGender
        {
            get { return _nGender ?? default(int); }
            set { _nGender = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nGenderSpecified
        {
            get { return _nGender != null; }
            set
            {
                if (value == (_nGender == null)) _nGender = value ? nGender : (int?)null;
            }
        }
        private bool ShouldSerializenGender() { return nGenderSpecified; }
        private void ResetnGender() { nGenderSpecified = false; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mName
        {
            // mName is the only string here, and an unset name reads as "". Its Specified flag
            // tests the backing field for null, so assigning "" marks it set and writes an empty
            // tag 4, while null leaves tag 4 out.
            get { return _mName ?? ""; }
            set { _mName = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool mNameSpecified
        {
            get { return _mName != null; }
            set
            {
                // Turning the flag on for an unset name stores the getter's "", so the name
                // becomes an explicit empty string rather than staying absent.
                if (value == (_mName == null)) _mName = value ? mName : (string)null;
            }
        }
        private bool ShouldSerializemName() { return mNameSpecified; }
        private void ResetmName() { mNameSpecified = false; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLevel
        {
            get { return _nLevel ?? default(int); }
            // Like every property in this class, assigning through the setter marks the field as
            // specified, even when the value assigned is 0.
            set { _nLevel = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nLevelSpecified
        {
            get { return _nLevel != null; }
            set
            {
                if (value == (_nLevel == null)) _nLevel = value ? nLevel : (int?)null;
            }
        }
        private bool ShouldSerializenLevel() { return nLevelSpecified; }
        /// <summary>
        /// ResetnLevel clears by setting the flag false, which nulls the backing field. Afterwards
        /// nLevel reads 0 and tag 5 is no longer written.
        /// </summary>
        private void ResetnLevel() { nLevelSpecified = false; }
        
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"nPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nPower
        {
            // The value is optional and uses TwosComplement, so a negative power still round-trips
            // but costs ten bytes on the wire.
            get { return _nPower ?? default(int); }
            set { _nPower = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nPowerSpecified
        {
            get { return _nPower != null; }
            set
            {
                if (value == (_nPower == null)) _nPower = value ? nPower : (int?)null;
            }
        }
        private bool ShouldSerializenPower() { return nPowerSpecified; }
        private void ResetnPower() { nPowerSpecified = false; }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"nHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nHP
        {
            // nHP and maxHP are separate optional fields, so either can arrive without the other,
            // and nothing in this class ties one value to the other.
            get { return _nHP ?? default(int); }
            set { _nHP = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nHPSpecified
        {
            get { return _nHP != null; }
            set
            {
                if (value == (_nHP == null)) _nHP = value ? nHP : (int?)null;
            }
        }
        private bool ShouldSerializenHP() { return nHPSpecified; }
        private void ResetnHP() { nHPSpecified = false; }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxHP
        {
            get { return _maxHP ?? default(int); }
            set { _maxHP = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool maxHPSpecified
        {
            get { return _maxHP != null; }
            set
            {
                if (value == (_maxHP == null)) _maxHP = value ? maxHP : (int?)null;
            }
        }
        private bool ShouldSerializemaxHP() { return maxHPSpecified; }
        private void ResetmaxHP() { maxHPSpecified = false; }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"nExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nExp
        {
            // A reader that copies nExp without checking nExpSpecified gets 0 for an omitted
            // value, the same as for a real zero.
            get { return _nExp ?? default(int); }
            set { _nExp = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nExpSpecified
        {
            get { return _nExp != null; }
            set
            {
                if (value == (_nExp == null)) _nExp = value ? nExp : (int?)null;
            }
        }
        private bool ShouldSerializenExp() { return nExpSpecified; }
        private void ResetnExp() { nExpSpecified = false; }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"maxExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxExp
        {
            get { return _maxExp ?? default(int); }
            set { _maxExp = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool maxExpSpecified
        {
            get { return _maxExp != null; }
            set
            {
                if (value == (_maxExp == null)) _maxExp = value ? maxExp : (int?)null;
            }
        }
        private bool ShouldSerializemaxExp() { return maxExpSpecified; }
        private void ResetmaxExp() { maxExpSpecified = false; }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"nState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nState
        {
            // nState is optional here on tag 11, unlike the required nState in
            // Msg_C_S_Set_Slave_State, so an Info message can leave the state out entirely.
            get { return _nState ?? default(int); }
            set { _nState = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nStateSpecified
        {
            get { return _nState != null; }
            set
            {
                if (value == (_nState == null)) _nState = value ? nState : (int?)null;
            }
        }
        private bool ShouldSerializenState() { return nStateSpecified; }
        private void ResetnState() { nStateSpecified = false; }

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"nWuhunJieShu", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nWuhunJieShu
        {
            // The value is optional like its neighbours. Unset reads as 0, and the field is
            // written under tag 12 only while nWuhunJieShuSpecified is true.
            get { return _nWuhunJieShu ?? default(int); }
            set { _nWuhunJieShu = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nWuhunJieShuSpecified
        {
            get { return _nWuhunJieShu != null; }
            set
            {
                if (value == (_nWuhunJieShu == null)) _nWuhunJieShu = value ? nWuhunJieShu : (int?)null;
            }
        }
        private bool ShouldSerializenWuhunJieShu() { return nWuhunJieShuSpecified; }
        private void ResetnWuhunJieShu() { nWuhunJieShuSpecified = false; }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"nWuhunLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nWuhunLevel
        {
            get { return _nWuhunLevel ?? default(int); }
            set { _nWuhunLevel = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nWuhunLevelSpecified
        {
            get { return _nWuhunLevel != null; }
            set
            {
                if (value == (_nWuhunLevel == null)) _nWuhunLevel = value ? nWuhunLevel : (int?)null;
            }
        }
        private bool ShouldSerializenWuhunLevel() { return nWuhunLevelSpecified; }
        private void ResetnWuhunLevel() { nWuhunLevelSpecified = false; }

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"nReliveCd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nReliveCd
        {
            // nReliveCd is the last tag, 14. A field added later needs a new unused tag number so
            // that readers built against this class keep it in their extension object instead of
            // misreading it.
            get { return _nReliveCd ?? default(int); }
            set { _nReliveCd = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nReliveCdSpecified
        {
            get { return _nReliveCd != null; }
            set
            {
                if (value == (_nReliveCd == null)) _nReliveCd = value ? nReliveCd : (int?)null;
            }
        }
        private bool ShouldSerializenReliveCd() { return nReliveCdSpecified; }
        private void ResetnReliveCd() { nReliveCdSpecified = false; }
        /// <summary>
        /// Holds tags this class does not declare when an Info message is read. It stays null until
        /// GetExtensionObject is called with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
