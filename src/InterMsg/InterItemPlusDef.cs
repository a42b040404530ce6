using System;

namespace InterMsg
{
	/// <summary>
	/// One bonus attribute entry of an item type (InterItemDef.mPlusA). It is open when its need
	/// (mNeedType with mNeedParam1...) is met by the item or the character. Entries sort by need
	/// type, then by mNeedParam1, then by id.
	/// </summary>
	public class InterItemPlusDef : IComparable<InterItemPlusDef>
	{
		public int mItemPlusDef;		// id of the entry
		public int mItemTypeID;
		public int mNeedType;
		public int mNeedParam1;
		public int mNeedParam2;
		public int mNeedParam3;
		public int mNeedParam4;
		public int mNeedParam5;
		public int mAC;
		public int mACMax;
		public int mMAC;
		public int mMACMax;
		public int mDC;
		public int mDCMax;
		public int mMC;
		public int mMCMax;
		public int mSC;
		public int mSCMax;
		public int mLuck;
		public int mCurse;
		public int Accuracy;
		public int Dodge;
		public int mCriteRate;
		public int AntiMagic;
		public int AntiPosion;
		public int HpRecover;
		public int MpRecover;
		public int XixueProb;
		public int XixuePres;
		public int FantanProb;
		public int FantanPres;
		public int MaxHP;
		public int MaxMP;
		public int MaxHPPres;
		public int MaxMPPres;
		public int mComatEffectiveness;

		/// <summary>
		/// The attribute named by its field name (for example "mAC", "MaxHP"); 0 for other names.
		/// </summary>
		public int GetAttr(string name)
		{
			switch (name)
			{
				case "mAC": return mAC;
				case "mACMax": return mACMax;
				case "mMAC": return mMAC;
				case "mMACMax": return mMACMax;
				case "mDC": return mDC;
				case "mDCMax": return mDCMax;
				case "mMC": return mMC;
				case "mMCMax": return mMCMax;
				case "mSC": return mSC;
				case "mSCMax": return mSCMax;
				case "mLuck": return mLuck;
				case "mCurse": return mCurse;
				case "Accuracy": return Accuracy;
				case "Dodge": return Dodge;
				case "mCriteRate": return mCriteRate;
				case "AntiMagic": return AntiMagic;
				case "AntiPosion": return AntiPosion;
				case "HpRecover": return HpRecover;
				case "MpRecover": return MpRecover;
				case "XixueProb": return XixueProb;
				case "XixuePres": return XixuePres;
				case "FantanProb": return FantanProb;
				case "FantanPres": return FantanPres;
				case "MaxHP": return MaxHP;
				case "MaxMP": return MaxMP;
				case "MaxHPPres": return MaxHPPres;
				case "MaxMPPres": return MaxMPPres;
				case "mComatEffectiveness": return mComatEffectiveness;
			}
			return 0;
		}

		public int CompareTo(InterItemPlusDef other)
		{
			if (other == null)
			{
				return 1;
			}
			if (mNeedType != other.mNeedType)
			{
				return mNeedType.CompareTo(other.mNeedType);
			}
			if (mNeedParam1 != other.mNeedParam1)
			{
				return mNeedParam1.CompareTo(other.mNeedParam1);
			}
			return mItemPlusDef.CompareTo(other.mItemPlusDef);
		}
	}
}
