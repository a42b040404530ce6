/*
 * Holds one map ghost's state as plain public fields, with no behaviour of its own. InterMap
 * stores ghosts in mGhosts under mID.ToString() and in mMiniGhosts under the uint id. InterClient
 * copies mHp and mMp back into the main character and counts worn set pieces from mInfoItems.
 */
using System.Collections.Generic;

namespace InterMsg
{
	/// <summary>
	/// A creature seen on the map: player, monster, npc, companion or dropped item. The fields are
	/// filled from the server messages; InterCharacter extends it for the main character.
	/// </summary>
	public class InterGhost
	{
		/// <summary>
		/// mMiniGhosts has object keys, and a boxed int never equals a boxed uint. Lookups there
		/// must cast to uint, as tip_count_suit_pieces does with (uint)targetID, or they silently
		/// miss.
		/// </summary>
		public uint mID;
		public int mType;
		public string mName = "";
		public string mNamePre = "";
		public string mNamePro = "";
		public int mNameHeight;
		public int mIconAdd;
		public string TargetName = "";
		public int monid;
		public uint petID;
		public string mAI = "";

		public int mX;
		public int mY;
		public int mDir;

		public int mLevel;
		public int mRebornLevel;
		public int timelevel;
		public int mGhostJob;
		public int mGhostGender;
		public int mVip;
		public long mGameMoney;

		public int mCloth;
		public int mWeapon;
		public int mHair;
		public int mWing;
		public int mMount;
		public int mSaveClothItemID;
		public int mSaveWeaponItemID;
		public int mZhanShenSpecial;
		public bool mIsMars;
		public bool mSpecialMonster;
		public int mShowFlags;
		public int mNpcShowFlags;
		public int mClientDoAction;
		public int mEquipEffect;
		public int mUpgradeCount;
		public int mGemStone;
		public int mInsignia;
		public int mSuitMark;
		public int mSJSuitMark;
		public int mRemainTimeTipEquipt;
		public short[] mUsedTitles = new short[4];
		public Dictionary<int, int> mModel = new Dictionary<int, int>();

		public int mDead;			// not 0 once dead
		/// <summary>
		/// For the main character's ghost, freshHPMP copies this and mMp into mMainCharacter while
		/// holding the lock on mMap.mGhosts.
		/// </summary>
		public int mHp;
		public int mMaxHp;
		public int mMp;
		public int mMaxMp;
		public int mNeiGong;
		public int mMaxNeiGong;
		public int mAC;
		public int mMaxAC;
		public int mMAC;
		public int mMaxMAC;
		public int mDC;
		public int mMaxDC;
		public int mMC;
		public int mMaxMC;
		public int mSC;
		public int mMaxSC;
		public int mAccuracy;
		public int mDodge;
		public int mCritical;
		public int mCritRate;
		public int mDeCrit;
		public int mCritInjureFree;
		public int mLuckyValue;
		public int mLife_Recovery;
		public int mAllce;

		public int yuanshenlevel;
		public int yuanshenhplevel;
		public int yuanshenmaclevel;
		public int yuanshenmacmaxlevel;
		public int yuanshenaclevel;
		public int yuanshenacmaxlevel;
		public int yuanshenpower1level;
		public int yuanshenpower2level;

		public int mPKState;
		public int mPKValue;
		public string mGuildName = "";
		public int mGuildTitle;
		public int mTeamID;
		public string mTeamName = "";
		public int mGroupID;
		public string mGroupName = "";
		public string mGroupLeader = "";

		public InterMount mInfoMounts;	// mount of another player, null until sent

		public int mMapItemOwner;
		public int mMapItemType;

		public int mNpcGoodPage;
		public List<InterGoods> mNpcGoods = new List<InterGoods>();

		public Dictionary<int, object> mStatus = new Dictionary<int, object>();               // status id -> InterStatus
		/// <summary>
		/// Keys are boxed ints. Bag slots run from 0 to BagSize() - 1, and worn slots are negative:
		/// GetEquipPosition negated, so cloth 30005 gives band 3, then 6, then slot -6.
		/// tip_count_suit_pieces locks this dictionary and counts only negative-key entries whose
		/// item type is in the set.
		/// </summary>
		public Dictionary<object, object> mInfoItems = new Dictionary<object, object>();      // position -> InterItem
		public Dictionary<int, EquipGemInfo> mEquipGemInfoDic = new Dictionary<int, EquipGemInfo>();
	}
}
