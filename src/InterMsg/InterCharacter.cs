/*
 * Holds the client-side state of the player's character on top of InterGhost: money and
 * currencies, reborn and hunt-life stats, and the companion attribute table. It also holds item,
 * equipment, skill, mount, title, task, friend and trade collections. A few methods answer lookups
 * over that state, such as whether a status is active, which mount is in use and which mount
 * training row applies. InterEquipWindow and InterEquipWindowDef carry per-slot equipment bonuses,
 * and InterEquipWindow also keeps the slot position values.
 */
using System.Collections.Generic;

namespace InterMsg
{
	public class InterCharacter : InterGhost {
		public long mExperience;
		public long mExperienceNext;
		public long mGameMoneyBind;
		public int mVCoin;
		public int mVCoinBind;
		public int mConsignGameMoney;
		public int mConsignVcoin;
		public int mMaxBurden;
		public int mBurden;
		public int mMaxLoad;
		public int mLoad;
		public int mMaxBrawn;
		public int mBrawn;		
		public int mJob;		
		public int mGender;		
		public int mGhostMode;
		public int mGroupPickMode;
		/// <summary>
		/// Each group member is a loose key/value dictionary rather than a typed record.
		/// </summary>
		public List<Dictionary<object, object>> mGroupMembers = new List<Dictionary<object, object>>();
		public int mAttackMode;
		public int mRebornPropsPoint;
		public int mDCReb;
		public int mMCReb;
		public int mSCReb;
		public int mACReb;
		public int mMACReb;
		public int mAccuracyReb;
		public int mDodgeReb;
		public int mHPMAXReb;
		public int mMPMAXReb;
		public int mRebornSuccessProb;
		public int mGiftRebornTimes;
		public int mRemainRebornTimes;
		public int mRebornNeedGameMoney;
		public int mRebornNeedVCoin;
		public int mRebornCul;
		public int mRoundCul;
		public int mRemainAliveTimes;
		public int mSpecialDead;
		public int mHuntLifeDC;
		public int mHuntLifeDCMAX;
		public int mHuntLifeMC;
		public int mHuntLifeMCMAX;
		public int mHuntLifeSC;
		public int mHuntLifeSCMAX;
		public int mHuntLifeAC;
		public int mHuntLifeACMAX;
		public int mHuntLifeMAC;
		public int mHuntLifeMACMAX;
		public int mHuntLifeHP;			    //体力上限
		public int mHuntLifeMP;			    //魔力上限
		public int mHuntLifeAccuracy;       //命中上限
		public int mHuntLifeDodge;          //敏捷上限
        public int mHuntLifeLuck;           //幸运
        public int mHuntLifeCritRate;       //暴击
        public int mHuntLifeAntiMagic;       //魔法躲避
		public int mNeedLevel; 			//升级需角色等级达到
		public int mDownLevel;				//若属性点大于此角色等级，下次转世不重置角色属性点
		public int mAddAttrPoint;			//可加属性点个数
		public int IncrDCPoint = 17;						//加1点道士攻击力属性点量
		public int IncrMCPoint = 20;						//加1点魔法师攻击力属性点量
		public int IncrSCPoint = 20;						//加1点战士攻击力属性点量
		public int IncrACPoint = 40;						//加1点战士物防属性点量
		public int IncrMACPoint = 40;						//加1点魔法师魔御属性点量
		public int IncrAccuracyPoint = 400;          	//加1点命中属性点量
		public int IncrDodgePoint = 1000;             	//加1点敏捷属性点量
		public int IncrHPMAXPoint = 10;             	//加1点体力属性点量
		public int IncrMPMAXPoint = 20;             	//加1点魔力属性点量

//     mount
		public Dictionary<int, InterMount> mMountDic = new Dictionary<int, InterMount>(); // all mounts
		/// <summary>
		/// Its mActivatedMount is the key GetActivatedMount looks up in mMountDic; 0 means no mount
		/// is in use.
		/// </summary>
		public MountSystem mMountSystem = new MountSystem();
	    public MountShowInfo mMountShowInfo;
		public Dictionary<int, MountShopInfo> mMountShopInfoDic = new Dictionary<int, MountShopInfo>();
		public List<MountTrainAttributeInfo> mMountTrainAttributeInfoList = new List<MountTrainAttributeInfo>();
		
		public Dictionary<object,object> mItems = new Dictionary<object, object>();
		public Dictionary<object,object> mEquipWindows = new Dictionary<object, object>();
		/// <summary>
		/// Starts with an empty bag entry so the bag type can be indexed at once. Any other item
		/// type must be added before it is indexed, or the indexer throws KeyNotFoundException.
		/// </summary>
		public Dictionary<int,Dictionary<int, InterItem>> mItemsTypeDic = new Dictionary<int, Dictionary<int, InterItem>>(){
			{(int)InterItem.ItemType.ITEM_TYPE_BAG,new Dictionary<int, InterItem>()}
		};
		public Dictionary<long, InterItem> mItemsTypeDic_AuctionHouse = new Dictionary<long, InterItem>();
		public Dictionary<object,object> mConsignSellItems = new Dictionary<object, object>();
		public Dictionary<object,object> mConsignSellItemsInfo = new Dictionary<object, object>();
		public Dictionary<object,object> mConsignBuyItems = new Dictionary<object, object>();
		public Dictionary<object,object> mSkills = new Dictionary<object, object>();
        
		public Dictionary<int, object> mSlaveSkills = new Dictionary<int, object>();
		/// <summary>
		/// The companion's attributes by name (id, job, gender, level, hp, maxhp, ...); id -99 marks
		/// none yet.
		/// </summary>
		public Dictionary<string, int> SJAttribute = new Dictionary<string, int>();
		public Dictionary<int, Dictionary<object, object>> mAchList = new Dictionary<int, Dictionary<object, object>>();
		public Dictionary<object, object> mAchAttrib = new Dictionary<object, object>();
		public Dictionary<int, object> mTitleDic = new Dictionary<int, object>();
		public Dictionary<object, object> mTitleAttributeDic = new Dictionary<object, object>();
		public int mGroupMemberNum;
		public uint mGuildSet;
		public int GuildDonation;
		public int MemberDonation;
		public int mAngerMax;
		public int mShenshi;
		public int mZhenqi;
		public int mVcoinAccu;
		public int mVipDraw;
		/// <summary>
		/// The level together with the reborn level, as function unlocks compare them.
		/// </summary>
		public Level mLevelWithReborn
		{
			// Builds a new Level from the current mLevel and mRebornLevel on every read, so
			// changing the returned object does not change the character.
			get
			{
				Level lv = new Level();
				lv.mLevel = mLevel;
				lv.mRebornLevel = mRebornLevel;
				return lv;
			}
		}

		public Dictionary<object, object> mTasks = new Dictionary<object, object>();
		public Dictionary<object, object> mFriends = new Dictionary<object, object>();
		public Dictionary<object,object> mThisTradeItems = new Dictionary<object, object>();
		public Dictionary<object,object> mDesTradeItems = new Dictionary<object, object>();
		public Dictionary<int, InterGoods> mGuildGoods = new Dictionary<int, InterGoods>();
		public int mTradeGameMoney; 
		public int mTradeVcoin;
		public int mTradeSubmit;
		public string mTradeTarget = "";
		public bool mTradeAllow = true;
		public int mTradeDesGameMoney; 
		public int mTradeDesVcoin;
		public int mTradeDesSubmit;
		public int mTradeDesLevel;
		public int mBagSlotAdd;
		public int mDepotSlotAdd;

		public int mLoadtime;
		public uint mCreatTime;
		public uint mLevelUpTime;
		/// <summary>
		/// True only when a status with this id exists and its dura is above 1; a dura of 1 or less
		/// counts as inactive.
		/// </summary>
		public bool IsStatus(int id)
		{
			if(mStatus.ContainsKey(id))
			{
				InterStatus status = mStatus[id] as InterStatus;
				if(status.dura > 1)
				{
					return true;
				}
			}
			return false;
		}

        /// <summary>
        /// Returns null both when no mount is active (id 0) and when the active id has no entry in
        /// mMountDic.
        /// </summary>
        public InterMount GetActivatedMount()
        {
            if (mMountSystem.mActivatedMount == 0)
            {
                return null;
            }
            if (!mMountDic.ContainsKey(mMountSystem.mActivatedMount))
            {
                return null;
            }
            InterMount mount = mMountDic[mMountSystem.mActivatedMount];
            return mount;
        }

		/// <summary>
		/// Only checks that the id is a key in mMountDic; it does not compare against the active
		/// mount.
		/// </summary>
		public bool IsMountActivated(int mountDefID)
        {
            return mMountDic.ContainsKey(mountDefID);
        }

        /// <summary>
        /// Prefers a row for the character's own job at this level and falls back to a row with job
        /// 0. With mJob 2 and level 3, a (2, 3) row wins over (0, 3); the result is null if neither
        /// exists.
        /// </summary>
        public MountTrainAttributeInfo GetMountTrainAttributeInfo(int level)
        {
			int iCurrentRole = mJob;
			foreach(MountTrainAttributeInfo each in mMountTrainAttributeInfoList)
			{
				if(each.mJob == iCurrentRole && each.mLevel == level)
				{
					return each;
				}
			}
			foreach(MountTrainAttributeInfo each in mMountTrainAttributeInfoList)
			{
				if(each.mJob == 0 && each.mLevel == level)
				{
					return each;
				}
			}
			return null;
        }
	};//角色信息

	public class InterEquipWindow 
	{
		public static int ITEM_WEAPON_POSITION = -4;	// 武器
	    public static int ITEM_CLOTH_POSITION = -6; 	// 衣服
		public static int ITEM_HAT_POSITION = -8;     // 帽子
		public static int ITEM_RING1_POSITION = -10;   // 戒指1
		public static int ITEM_RING2_POSITION = -11;   // 戒指2
		public static int ITEM_GLOVE1_POSITION = -12;  // 手套1
		public static int ITEM_GLOVE2_POSITION = -13;  // 手套2
		public static int ITEM_NICKLACE_POSITION = -14;  // 项炼
		public static int ITEM_BELT_POSITION = -18;  // 腰带
		public static int ITEM_BOOT_POSITION = -20;  // 靴子

		public int mPosition;
		public int mLuck;
		public int mLevel;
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
		public int mAddHp;
		public int mAddMp;
		public InterEquipWindow()
		{
			mPosition = 0;
			mLuck = 0;
			mLevel = 0;
			mAddAC = 0;
			mAddACMax = 0;
			mAddMAC = 0;
			mAddMACMax = 0;
			mAddDC = 0;
			mAddDCMax = 0;
			mAddMC = 0;
			mAddMCMax = 0;
			mAddSC = 0;
			mAddSCMax = 0;
			mAddHp = 0;
			mAddMp = 0;
		}
	};

	/// <summary>
	/// Has the same bonus fields as InterEquipWindow, without the slot positions or the
	/// constructor.
	/// </summary>
	public class InterEquipWindowDef
	{
		public int mPosition;
		public int mLuck;
		public int mLevel;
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
		public int mAddHp;
		public int mAddMp;
	}

}
