/*
 * Holds the state of one item instance as the server sends it, while the data shared by its type
 * stays in the InterItemDef of mTypeID. The item kind, the bag test and the worn slot all come
 * from mTypeID and mPosition through InterItemDef's static helpers. ItemTipPanel finds the worn
 * item to compare by its position in the main character's mItems, then loads both definitions by
 * type id.
 */
namespace InterMsg
{
	/// <summary>
	/// One item instance: in the bag, worn, in a store, in a trade or on the auction house. The
	/// static data of its type (name, base attributes...) is the InterItemDef of mTypeID.
	/// </summary>
	public class InterItem
	{
		/// <summary>
		/// Item tables of the main character (InterCharacter.mItemsTypeDic), keyed like the owner
		/// type (sys_type) of the item messages.
		/// </summary>
		public enum ItemType
		{
			/// <summary>
			/// Value 1 equals InterMsgType.ITEM_OWNERTYPE_BODY, so an item message with a sys_type
			/// of 1 selects this table.
			/// </summary>
			ITEM_TYPE_BAG = 1,
		}

		/// <summary>
		/// The kind is the band mTypeID / 10000 that InterItemDef reads: for example 30412 gives
		/// band 3, cloth, and IsEquipment holds for bands 2 to 31.
		/// </summary>
		public int mTypeID;			// 0 or less means no item
		public string mName = "";
		/// <summary>
		/// Bag slots run from 0 to InterItemDef.BagSize() - 1, that is 74; a worn slot is the
		/// negation of InterItemDef.GetEquipPosition, so cloth (band 3, 3 * 2 = 6) sits at -6.
		/// </summary>
		public int mPosition;		// negative: worn, 0 and up: bag slot
		public int sys_type;		// owner table
		public long ident_id;
		public long MarketID;		// auction house key
		public int mSubType;
		public int mIconID;
		public int mQuality;
		public int mZipNum;			// stack size
		public int mItemFlags;
		public int show_flags;
		public bool mIsNewGet;

		/// <summary>
		/// The type's own durability cap is kept apart, in InterItemDef.mDurationMax.
		/// </summary>
		public int mDuration;
		public int mDuraMax;
		public int mValidation;
		public int mRemainTime;
		public int mDeadline;		// absolute time, same unit as AFUtils.GetCurrentTime

		public int mLevel;
		public int mItemlevel;
		public int mItemexp;
		public int mLuck;
		public int mProtect;
		public int mCritRate;
		public int mComat_effectiveness;
		public int mAddHp;
		public int mAddMp;
		/// <summary>
		/// The attack and defence bonuses come in low and high pairs, such as mAddAC and mAddACMax,
		/// as InterItemDef's base attributes do; hp and mp have a single value.
		/// </summary>
		public int mAddAC;
		public int mAddACMax;
		public int mAddMAC;
		public int mAddMACMax;
		public int mAddDC;
		public int mAddDCMax;
		public int mAddMC;
		public int mAddMCMax;
		public int mAddSC;
		public int mAddSCMax;

		public int mUpgradeCount;
		public int mCurUpgradCount;
		public int mMaxUpgradeCount;
		public int mUpdAC;
		public int mUpdMAC;
		public int mUpdDC;
		public int mUpdMC;
		public int mUpdSC;

		/// <summary>
		/// The strengthen, refine and talisman groups below use the same low and high pairs per
		/// attribute. The mNext fields repeat the names of InterItemDef's mNextStrong and
		/// mNextRefine fields.
		/// </summary>
		public int mStrongHp;
		public int mStrongMp;
		public int mStrongAc;
		public int mStrongAcMax;
		public int mStrongMac;
		public int mStrongMacMax;
		public int mStrongDc;
		public int mStrongDcMax;
		public int mStrongMc;
		public int mStrongMcMax;
		public int mStrongSc;
		public int mStrongScMax;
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

		public int mSpiritLevel;
		public int mMaxSpiritLevel;
		public int mRefineHp;
		public int mRefineMp;
		public int mRefineAc;
		public int mRefineAcMax;
		public int mRefineMac;
		public int mRefineMacMax;
		public int mRefineDc;
		public int mRefineDcMax;
		public int mRefineMc;
		public int mRefineMcMax;
		public int mRefineSc;
		public int mRefineScMax;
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

		public int mPrayLevel;
		public int mMaxPrayCount;
		public int mCurPrayCount1;
		public int mCurPrayCount2;
		public int mCurPrayCount3;
		public int mCurPrayCount4;
		public int mCurPrayCount5;
		public int mPrayHp;
		public int mPrayAc;
		public int mPrayAcMax;
		public int mPrayMac;
		public int mPrayMacMax;
		public int mPrayDc;
		public int mPrayDcMax;
		public int mPrayMc;
		public int mPrayMcMax;
		public int mPraySc;
		public int mPrayScMax;
		public int mPrayReduceCrit;
		public int mPrayReduceCritPrec;

		public int mWashPrayAdd1;
		public int mWashPrayflags1;
		public int mWashPrayAdd2;
		public int mWashPrayflags2;
		public int mWashPrayAdd3;
		public int mWashPrayflags3;
		public int mWashPrayAdd4;
		public int mWashPrayflags4;

		public int mStone1;
		public int mStone2;
		public int mStone3;
		public int mStone4;

		public int mTalisman_level;
		public int mTalisman_exp;
		public int mTalisman_hp;
		public int mTalisman_ac;
		public int mTalisman_acm;
		public int mTalisman_mac;
		public int mTalisman_macm;
		public int mTalisman_dc;
		public int mTalisman_dcm;
		public int mTalisman_mc;
		public int mTalisman_mcm;
		public int mTalisman_sc;
		public int mTalisman_scm;
	}
}
