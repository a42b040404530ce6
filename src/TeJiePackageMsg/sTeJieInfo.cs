/*
 * Describes one sTeJieInfo entry, sent alone in Msg_S_C_TeJie_Info and as a list in
 * Msg_S_C_TeJie_SYS_Info. The five required fields at tags 1 to 5 are always written, a repeated
 * sAttInfo list sits at tag 10, and one nested sTeJieBuffInfo sits at tag 11. The five optional
 * fields at tags 6 to 9 and 12 use nullable backing fields, so an unset value can be told apart
 * from a default one. For each of them, a Specified property and a private ShouldSerialize/Reset
 * pair, which protobuf-net finds by name, decide whether the field is written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TeJiePackageMsg
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"sTeJieInfo")]
    public class sTeJieInfo : global::ProtoBuf.IExtensible
    {
        private string _strName;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"strName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strName
        {
            get { return _strName; }
            set { _strName = value; }
        }
        private int _nType;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        private int _nCurLevel;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nCurLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCurLevel
        {
            get { return _nCurLevel; }
            set { _nCurLevel = value; }
        }
        private int _nBuffID;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nBuffID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nBuffID
        {
            get { return _nBuffID; }
            set { _nBuffID = value; }
        }
        private int _nMaxlevel;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"nMaxlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMaxlevel
        {
            get { return _nMaxlevel; }
            set { _nMaxlevel = value; }
        }
        /// <summary>
        /// Get-only and without IsRequired: decoding adds sAttInfo entries to this list, and an
        /// empty list writes no tag-10 field.
        /// </summary>
        private readonly List<sAttInfo> _listAttr = new List<sAttInfo>();
        [ProtoBuf.ProtoMember(10, Name = @"listAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<sAttInfo> listAttr
        {
            get { return _listAttr; }
        }
        /// <summary>
        /// This holds a single sTeJieBuffInfo, not a list; as a required nested message it is
        /// written at tag 11 on every serialization.
        /// </summary>
        private sTeJieBuffInfo _listBuffInfo;
        [ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"listBuffInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public sTeJieBuffInfo listBuffInfo
        {
            get { return _listBuffInfo; }
            set { _listBuffInfo = value; }
        }
        /// <summary>
        /// Null means bAF was never set or was cleared; the getter then reports false, so read
        /// bAFSpecified to tell an absent field from an explicit false.
        /// </summary>
        private bool? _bAF;
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"bAF", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bAF
        {
            get { return _bAF ?? default(bool); }
            // Any assignment, even of false, makes the backing field non-null, so bAF = false
            // causes tag 6 to be written as 0x30 0x00.
            set { _bAF = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bAFSpecified
        {
            get { return _bAF != null; }
            set
            {
                // State changes only when the request differs from the current state. Asking for
                // true while null stores the getter's false, asking for false while set clears the
                // field to null, and a matching request does nothing. For example, with _bAF true,
                // bAFSpecified = false makes bAF read false afterwards.
                if (value == (_bAF == null)) _bAF = value ? bAF : (bool?)null;
            }
        }

        /// <summary>
        /// protobuf-net looks up this private method by its name and writes tag 6 only when it
        /// returns true, so renaming bAF without renaming this method changes when the field is
        /// written.
        /// </summary>
        private bool ShouldSerializebAF()
        {
            return bAFSpecified;
        }
        /// <summary>
        /// Goes through the Specified setter, so the backing field ends up null and later reads of
        /// bAF return false.
        /// </summary>
        private void ResetbAF()
        {
            bAFSpecified = false;
        }
        private string _strDes;
        [ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"strDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strDes
        {
            // Unset reads as an empty string, so strDes never returns null; an explicit empty
            // string still counts as specified and is written as 0x3A 0x00.
            get { return _strDes ?? string.Empty; }
            set { _strDes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool strDesSpecified
        {
            get { return _strDes != null; }
            set
            {
                // Same rule as bAFSpecified: turning it on while null stores string.Empty, because
                // the getter supplies that for a null backing field.
                if (value == (_strDes == null)) _strDes = value ? strDes : (string)null;
            }
        }

        private bool ShouldSerializestrDes()
        {
            return strDesSpecified;
        }
        private void ResetstrDes()
        {
            strDesSpecified = false;
        }
        /// <summary>
        /// Tags 8 and 9 are optional integers that read as 0 when unset, so checking nMaterials ==
        /// 0 cannot tell an absent field from an explicit zero; use nMaterialsSpecified.
        /// </summary>
        private int? _nMaterials;
        [ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"nMaterials", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMaterials
        {
            get { return _nMaterials ?? default(int); }
            set { _nMaterials = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nMaterialsSpecified
        {
            get { return _nMaterials != null; }
            set
            {
                // Turning this on while unset stores 0, which is then written as 0x40 0x00 under
                // tag 8.
                if (value == (_nMaterials == null)) _nMaterials = value ? nMaterials : (int?)null;
            }
        }

        private bool ShouldSerializenMaterials()
        {
            return nMaterialsSpecified;
        }
        private void ResetnMaterials()
        {
            nMaterialsSpecified = false;
        }
        /// <summary>
        /// Tag 9 follows the same nullable pattern; setting nMaterials_num = 2 writes 0x48 0x02.
        /// </summary>
        private int? _nMaterials_num;
        [ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"nMaterials_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nMaterials_num
        {
            get { return _nMaterials_num ?? default(int); }
            set { _nMaterials_num = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nMaterials_numSpecified
        {
            get { return _nMaterials_num != null; }
            set
            {
                if (value == (_nMaterials_num == null)) _nMaterials_num = value ? nMaterials_num : (int?)null;
            }
        }

        private bool ShouldSerializenMaterials_num()
        {
            return nMaterials_numSpecified;
        }
        private void ResetnMaterials_num()
        {
            nMaterials_numSpecified = false;
        }
        /// <summary>
        /// Tag 12 is numbered after the list at 10 and the nested message at 11, so tag numbering
        /// here does not follow the class layout; bRedPoint true writes 0x60 0x01.
        /// </summary>
        private bool? _bRedPoint;
        [ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"bRedPoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bRedPoint
        {
            get { return _bRedPoint ?? default(bool); }
            set { _bRedPoint = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bRedPointSpecified
        {
            get { return _bRedPoint != null; }
            set
            {
                if (value == (_bRedPoint == null)) _bRedPoint = value ? bRedPoint : (bool?)null;
            }
        }

        private bool ShouldSerializebRedPoint()
        {
            return bRedPointSpecified;
        }
        private void ResetbRedPoint()
        {
            bRedPointSpecified = false;
        }
        /// <summary>
        /// Unknown fields read with this entry are kept here for re-encoding.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
