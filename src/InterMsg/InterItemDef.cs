using System.Collections.Generic;

namespace InterMsg
{
	/// <summary>
	/// The static data of one item type, as sent by the server (InterClient.mItemDesp2).
	/// The type id tells the item kind by its band, typeID / 10000:
	///   0-1 consumables (10xxx skill books, 11xxx boxes used on pick-up), 2 weapon, 3 cloth,
	///   4 hat, 5 rings, 6 gloves, 7 necklace, 8 wing, 9 belt, 10 boots, 11 truga gear,
	///   12 medal, 13 gem stones, 14 magic equipment, 15-31 YuanShen equipment, 32 runes,
	///   42 fashion weapon, 43 fashion cloth, 61-64 mount equipment.
	/// </summary>
	public class InterItemDef
	{
		/// <summary>
		/// Magic-treasure compose items, id -> {"id", "type", "level"}; filled once per id.
		/// </summary>
		public static Dictionary<int, Dictionary<string, int>> shenqi = new Dictionary<int, Dictionary<string, int>>();

		public int mTypeID;
		public string mName = "";
		public string mDesp = "";
		public string mDesp2 = "";			// the "[T]...[/T]" part of the description
		public int mIconID;
		public int mPrice;
		public int mTeXiao;
		public int mDurationMax;
		public int mNeedType;
		public int mNeedParam;
		public int mNeedParam2;
		public int mColor;
		public int mResourceID;
		public int mInnerID;
		public int mItemType;
		public int SubType;
		public int SJshow_type;
		public int mQuality;
		public int mOverLay;
		public int mHoldType;
		public int mDoAction;
		public int mCanFusion;
		public int mCanPray;
		public int mAddCon;
		public int mCostCon;
		public string mDecomposeGet = "";
		public string mDecomposeGetNum = "";
		public string mRecycle = "";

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
		public int mAccuracy;
		public int mDodge;
		public int mAntiMagic;
		public int mAntiPoison;
		public int mHpRecover;
		public int mMpRecover;
		public int mPoisonRecover;
		public int mXixueProb;
		public int mXixuePres;
		public int mFantanProb;
		public int mFantanPres;
		public int mMaxHp;
		public int mMaxMp;
		public int mMaxHpPres;
		public int mMaxMpPres;
		public int mComatEffectiveness;
		public int mCritRate;
		public int mCritValue;
		public int mDeCrit;
		public int mNeiGong;

		// consumables: the attribute fields are reused
		public int HPChange;
		public int MPChange;
		public int ZipType;
		public int ZipNumber;

		public int mMaxRefineLevel;
		public int mNextStrongHp;
		public int mNextStrongMp;
		public int mNextStrongAc;
		public int mNextStrongAcMax;
		public int mNextStrongMac;
		public int mNextStrongMacMax;
		public int mNextStrongDc;
		public int mNextStrongDcMax;
		public int mNextStrongMc;
		public int mNextStrongMcMax;
		public int mNextStrongSc;
		public int mNextStrongScMax;
		public int mNextRefineHp;
		public int mNextRefineMp;
		public int mNextRefineAc;
		public int mNextRefineAcMax;
		public int mNextRefineMac;
		public int mNextRefineMacMax;
		public int mNextRefineDc;
		public int mNextRefineDcMax;
		public int mNextRefineMc;
		public int mNextRefineMcMax;
		public int mNextRefineSc;
		public int mNextRefineScMax;

		public List<InterItemPlusDef> mPlusA = new List<InterItemPlusDef>();	// bonus attributes

		/// <summary>
		/// Number of bag slots; bag positions are 0 to BagSize() - 1.
		/// </summary>
		public static int BagSize()
		{
			return 75;
		}

		// reads the position: bag slots are 0 to BagSize() - 1, worn items are negative
		public static bool IsPosInBag(int position)
		{
			return position >= 0 && position < BagSize();
		}

		// reads the type band: bands 0 and 1 are consumables
		public static bool IsDissipative(int typeID)
		{
			return typeID > 0 && typeID / 10000 <= 1;
		}

		// reads the type id: 10000-10999 are skill books
		public static bool IsSkillBook(int typeID)
		{
			return typeID / 1000 == 10;
		}

		// reads the type id: 11000-11999 are boxes and packs used as soon as they are got
		public static bool IsAutoUseGoods(int typeID)
		{
			return typeID / 1000 == 11;
		}

		// reads the type band: every worn kind from weapon (2) to YuanShen equipment (31)
		public static bool IsEquipment(int typeID)
		{
			int band = typeID / 10000;
			return band >= 2 && band <= 31;
		}

		// reads the type band: 3 is cloth
		public static bool IsCloth(int typeID)
		{
			return typeID / 10000 == 3;
		}

		// reads the type band: 8 is wing
		public static bool IsWingEquip(int typeID)
		{
			return typeID / 10000 == 8;
		}

		// reads the type band: 11 is truga gear
		public static bool IsTrugaEquip(int typeID)
		{
			return typeID / 10000 == 11;
		}

		// reads the type band: 12 is medal
		public static bool IsMedalItems(int typeID)
		{
			return typeID / 10000 == 12;
		}

		// reads the type band: 13 is gem stone
		public static bool IsGemStone(int typeID)
		{
			return typeID / 10000 == 13;
		}

		// reads the type band: 14 is magic equipment
		public static bool IsMagicEquipment(int typeID)
		{
			return typeID / 10000 == 14;
		}

		// reads the type band: 15 to 31 are YuanShen equipment
		public static bool IsYuanShenEquip(int typeID)
		{
			int band = typeID / 10000;
			return band >= 15 && band <= 31;
		}

		// reads the type band: 32 is rune (soul stone)
		public static bool IsRune(int typeID)
		{
			return typeID / 10000 == 32;
		}

		// reads the type band: 42 is fashion weapon
		public static bool IsfashionWeapon(int typeID)
		{
			return typeID / 10000 == 42;
		}

		// reads the type band: 43 is fashion cloth
		public static bool IsfashionCloth(int typeID)
		{
			return typeID / 10000 == 43;
		}

		// reads the type band: 61 to 64 are mount equipment
		public static bool IsMountEquip(int typeID)
		{
			int band = typeID / 10000;
			return band >= 61 && band <= 64;
		}

		// reads the shenqi table: the magic-treasure compose items
		public static bool Isshenqi(int typeID)
		{
			return shenqi.ContainsKey(typeID);
		}

		/// <summary>
		/// Reads the type band: the worn slot of an equipment type as a positive number, band * 2
		/// (weapon 4, cloth 6, first ring 10...); the slot position is its negation. 0 for others.
		/// </summary>
		public static int GetEquipPosition(int typeID)
		{
			if (!IsEquipment(typeID))
			{
				return 0;
			}
			return typeID / 10000 * 2;
		}
	}
}
