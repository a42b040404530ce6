/*
 * Turns server messages into client state and builds item tooltip text. The net handlers each read
 * fields from a ByteArray in a fixed wire order. They then either patch items and ghosts that
 * already exist (trade items, equipped items, other players' stats) or pack the values into
 * dictionaries sent through dispatchMsg under a numeric id. The tip_make helpers and makespan
 * produce colour-tagged fragments from an InterItem and its InterItemDef. Every handler reads its
 * whole field list before it looks up or changes anything, so a message is fully consumed even
 * when its target is missing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using System.Text.RegularExpressions;
using InterMsg;

public partial class InterClient:MonoBehaviour
{
	/// <summary>
	/// Reads three header ints (target list, item type id, unique id), then three upgrade counts,
	/// twelve current strengthening values and twelve next-level values. All of these are read
	/// before any branch, so the read position ends after the full message whatever happens to the
	/// target. TargetType 100 patches an entry in mThisTradeItems and 101 an entry in
	/// mDesTradeItems; any other value changes nothing.
	/// </summary>
	private void netNotifyTradeItemStrongChange(ByteArray mMsg)
	{
		int TargetType = mMsg.readInt();
		int TargetItemID = mMsg.readInt();
		int TargetUniqID = mMsg.readInt();

		int mUpgradeCount = mMsg.readInt();
		int mCurUpgradCount = mMsg.readInt();
		int mMaxUpgradeCount = mMsg.readInt();
		int mStrongHp = mMsg.readInt();
		int mStrongMp = mMsg.readInt();
		int mStrongAc = mMsg.readInt();
		int mStrongAcMax = mMsg.readInt();
		int mStrongMac = mMsg.readInt();
		int mStrongMacMax = mMsg.readInt();
		int mStrongDc = mMsg.readInt();
		int mStrongDcMax = mMsg.readInt();
		int mStrongMc = mMsg.readInt();
		int mStrongMcMax = mMsg.readInt();
		int mStrongSc = mMsg.readInt();
		int mStrongScMax = mMsg.readInt();
		int mNextStrongHp = mMsg.readInt();
		int mNextStrongMp = mMsg.readInt();
		int mNextStrongAc = mMsg.readInt();
		int mNextStrongAcMax = mMsg.readInt();
		int mNextStrongMac = mMsg.readInt();
		int mNextStrongMacMax = mMsg.readInt();
		int mNextStrongDc = mMsg.readInt();
		int mNextStrongDcMax = mMsg.readInt();
		int mNextStrongMc = mMsg.readInt();
		int mNextStrongMcMax = mMsg.readInt();
		int mNextStrongSc = mMsg.readInt();
		int mNextStrongScMax = mMsg.readInt();

		if(TargetType == 100)
		{
			Dictionary<object,object> dd = mMainCharacter.mThisTradeItems;
			// The key is a boxed int, so it only matches entries stored under int keys. The
			// presence check runs before the lock is taken.
			if(dd.ContainsKey(TargetUniqID))
			{
				lock(mMainCharacter.mThisTradeItems)
				{
				InterItem mTempItem = (InterItem)dd[TargetUniqID];
				// The unique id alone is not trusted: the entry is updated only when its type id
				// also matches, otherwise it is left unchanged.
				if(mTempItem.mTypeID == TargetItemID)
				{
					mTempItem.mUpgradeCount = mUpgradeCount;
					mTempItem.mCurUpgradCount = mCurUpgradCount;
					mTempItem.mMaxUpgradeCount = mMaxUpgradeCount;
					mTempItem.mStrongHp = mStrongHp;
					mTempItem.mStrongMp = mStrongMp;
					mTempItem.mStrongAc = mStrongAc;
					mTempItem.mStrongAcMax = mStrongAcMax;
					mTempItem.mStrongMac = mStrongMac;
					mTempItem.mStrongMacMax = mStrongMacMax;
					mTempItem.mStrongDc = mStrongDc;
					mTempItem.mStrongDcMax = mStrongDcMax;
					mTempItem.mStrongMc = mStrongMc;
					mTempItem.mStrongMcMax = mStrongMcMax;
					mTempItem.mStrongSc = mStrongSc;
					mTempItem.mStrongScMax = mStrongScMax;
					mTempItem.mNextStrongHp = mNextStrongHp;
					mTempItem.mNextStrongMp = mNextStrongMp;
					mTempItem.mNextStrongAc = mNextStrongAc;
					mTempItem.mNextStrongAcMax = mNextStrongAcMax;
					mTempItem.mNextStrongMac = mNextStrongMac;
					mTempItem.mNextStrongMacMax = mNextStrongMacMax;
					mTempItem.mNextStrongDc = mNextStrongDc;
					mTempItem.mNextStrongDcMax = mNextStrongDcMax;
					mTempItem.mNextStrongMc = mNextStrongMc;
					mTempItem.mNextStrongMcMax = mNextStrongMcMax;
					mTempItem.mNextStrongSc = mNextStrongSc;
					mTempItem.mNextStrongScMax = mNextStrongScMax;
				}
				}
			}
		}
		else if(TargetType == 101)
		{
			// Same update as the 100 branch, applied to mDesTradeItems under that dictionary's own
			// lock.
			Dictionary<object,object> dd = mMainCharacter.mDesTradeItems;
			if(dd.ContainsKey(TargetUniqID))
			{
				lock(mMainCharacter.mDesTradeItems)
				{
				InterItem mTempItem = (InterItem)dd[TargetUniqID];
				if(mTempItem.mTypeID == TargetItemID)
				{
					mTempItem.mUpgradeCount = mUpgradeCount;
					mTempItem.mCurUpgradCount = mCurUpgradCount;
					mTempItem.mMaxUpgradeCount = mMaxUpgradeCount;
					mTempItem.mStrongHp = mStrongHp;
					mTempItem.mStrongMp = mStrongMp;
					mTempItem.mStrongAc = mStrongAc;
					mTempItem.mStrongAcMax = mStrongAcMax;
					mTempItem.mStrongMac = mStrongMac;
					mTempItem.mStrongMacMax = mStrongMacMax;
					mTempItem.mStrongDc = mStrongDc;
					mTempItem.mStrongDcMax = mStrongDcMax;
					mTempItem.mStrongMc = mStrongMc;
					mTempItem.mStrongMcMax = mStrongMcMax;
					mTempItem.mStrongSc = mStrongSc;
					mTempItem.mStrongScMax = mStrongScMax;
					mTempItem.mNextStrongHp = mNextStrongHp;
					mTempItem.mNextStrongMp = mNextStrongMp;
					mTempItem.mNextStrongAc = mNextStrongAc;
					mTempItem.mNextStrongAcMax = mNextStrongAcMax;
					mTempItem.mNextStrongMac = mNextStrongMac;
					mTempItem.mNextStrongMacMax = mNextStrongMacMax;
					mTempItem.mNextStrongDc = mNextStrongDc;
					mTempItem.mNextStrongDcMax = mNextStrongDcMax;
					mTempItem.mNextStrongMc = mNextStrongMc;
					mTempItem.mNextStrongMcMax = mNextStrongMcMax;
					mTempItem.mNextStrongSc = mNextStrongSc;
					mTempItem.mNextStrongScMax = mNextStrongScMax;
				}
				}
			}
		}
	}
	/// <summary>
	/// Follows the same header, lookup and type-id check as the strengthening handler, but carries
	/// thirteen talisman values: level, exp, hp, then five min/max stat pairs. The wire order is
	/// ac, mac, dc, mc, sc. The assignment order below differs from it, and that has no effect
	/// because every value is already in a local.
	/// </summary>
	private void netNotifyTradeItemTalismanChange(ByteArray mMsg)
	{
		int TargetType = mMsg.readInt();
		int TargetItemID = mMsg.readInt();
		int TargetUniqID = mMsg.readInt();

		int mTalisman_level = mMsg.readInt();
		int mTalisman_exp = mMsg.readInt();
		int mTalisman_hp = mMsg.readInt();
		int mTalisman_ac= mMsg.readInt();
		int mTalisman_acm = mMsg.readInt();
		int mTalisman_mac = mMsg.readInt();
		int mTalisman_macm = mMsg.readInt();
		int mTalisman_dc= mMsg.readInt();
		int mTalisman_dcm = mMsg.readInt();
		int mTalisman_mc = mMsg.readInt();
		int mTalisman_mcm = mMsg.readInt();
		int mTalisman_sc= mMsg.readInt();
		int mTalisman_scm = mMsg.readInt();

		if(TargetType == 100)
		{
			Dictionary<object,object> dd = mMainCharacter.mThisTradeItems;
			if(dd.ContainsKey(TargetUniqID))
			{
				lock(mMainCharacter.mThisTradeItems)
				{
				InterItem mTempItem = (InterItem)dd[TargetUniqID];
				if(mTempItem.mTypeID == TargetItemID)
				{
					mTempItem.mTalisman_level = mTalisman_level;
					mTempItem.mTalisman_exp = mTalisman_exp;
					mTempItem.mTalisman_hp = mTalisman_hp;
					mTempItem.mTalisman_ac = mTalisman_ac;
					mTempItem.mTalisman_acm = mTalisman_acm;
					mTempItem.mTalisman_mac = mTalisman_mac;
					mTempItem.mTalisman_macm = mTalisman_macm;
					mTempItem.mTalisman_dc	= mTalisman_dc;
					mTempItem.mTalisman_dcm = mTalisman_dcm;

					mTempItem.mTalisman_sc = mTalisman_sc;
					mTempItem.mTalisman_scm = mTalisman_scm;
					mTempItem.mTalisman_mc = mTalisman_mc;
					mTempItem.mTalisman_mcm = mTalisman_mcm;
				}
				}
			}
		}
		else if(TargetType == 101)
		{
			Dictionary<object,object> dd = mMainCharacter.mDesTradeItems;
			if(dd.ContainsKey(TargetUniqID))
			{
				lock(mMainCharacter.mDesTradeItems)
				{
				InterItem mTempItem = (InterItem)dd[TargetUniqID];
				if(mTempItem.mTypeID == TargetItemID)
				{
					mTempItem.mTalisman_level = mTalisman_level;
					mTempItem.mTalisman_exp = mTalisman_exp;
					mTempItem.mTalisman_hp = mTalisman_hp;
					mTempItem.mTalisman_ac = mTalisman_ac;
					mTempItem.mTalisman_acm = mTalisman_acm;
					mTempItem.mTalisman_mac = mTalisman_mac;
					mTempItem.mTalisman_macm = mTalisman_macm;
					mTempItem.mTalisman_dc = mTalisman_dc;
					mTempItem.mTalisman_dcm = mTalisman_dcm;
					mTempItem.mTalisman_sc = mTalisman_sc;
					mTempItem.mTalisman_scm = mTalisman_scm;
					mTempItem.mTalisman_mc = mTalisman_mc;
					mTempItem.mTalisman_mcm = mTalisman_mcm;
				}
				}
			}
		}
	}
	
	/// <summary>
	/// Reads target id, item id, eleven add-stat values, a name string, icon id and quality, always
	/// in that order. The message then updates one item. If the target is the main character, the
	/// item comes from its own mItems. Otherwise it comes from the mInfoItems of the ghost keyed by
	/// the uint-cast target id in mMap.mMiniGhosts.
	/// </summary>
	private void netNotifyMountEquipChange(ByteArray mMsg)
	{
		int targetid = mMsg.readInt();
		int itemid = mMsg.readInt();
		int addhp = mMsg.readInt();
		int addac = mMsg.readInt();
		int addacmax = mMsg.readInt();
		int addmac = mMsg.readInt();
		int addmacmax = mMsg.readInt();
		int adddc = mMsg.readInt();
		int adddcmax = mMsg.readInt();
		int addmc = mMsg.readInt();
		int addmcmax = mMsg.readInt();
		int addsc = mMsg.readInt();
		int addscmax = mMsg.readInt();
		string name = readString(mMsg);
		int iconid = mMsg.readInt();
		int quality = mMsg.readInt();

		if(mMainCharacter.mID == targetid)
		{
			{
			   lock(mMainCharacter.mItems)
			   {
			   		// The item is looked up directly by itemid with no presence check, so the
			   		// entry must already exist when this message arrives.
			   		InterItem myitem = (InterItem)mMainCharacter.mItems[itemid];
					myitem.mAddHp = addhp;
					myitem.mAddAC = addac;
					myitem.mAddACMax = addacmax;
					myitem.mAddMAC = addmac;
					myitem.mAddMACMax = addmacmax;
					myitem.mAddDC = adddc;
					myitem.mAddDCMax = adddcmax;
					myitem.mAddMC = addmc;
					myitem.mAddMCMax = addmcmax;
					myitem.mAddSC = addsc;
					myitem.mAddSCMax = addscmax;
					myitem.mName = name;
					myitem.mIconID = iconid;
					myitem.mQuality = quality;
			   }
			}
		}
		else
		{
			{
			lock(mMap.mMiniGhosts)
			  {
			   		// This branch locks mMiniGhosts rather than the ghost's item collection, and
			   		// it expects both the ghost and its item to be present.
			   		InterItem myitem = (InterItem)((InterGhost)mMap.mMiniGhosts[(uint)targetid]).mInfoItems[itemid];
					myitem.mAddHp = addhp;
				  	myitem.mAddAC = addac;
				   	myitem.mAddACMax = addacmax;
				   	myitem.mAddMAC = addmac;
				   	myitem.mAddMACMax = addmacmax;
				   	myitem.mAddDC = adddc;
				   	myitem.mAddDCMax = adddcmax;
				   	myitem.mAddMC = addmc;
				   	myitem.mAddMCMax = addmcmax;
				   	myitem.mAddSC = addsc;
					myitem.mAddSCMax = addscmax;
					myitem.mName = name;
					myitem.mIconID = iconid;
					myitem.mQuality = quality;
				}
			}
		}
	}

	
	//读取强化率
	private void netNotifyUpGradeLevelAddRate(ByteArray mMsg)
	{
		// mStrongData is cleared and refilled with Num ints in the order received, so the list
		// index is the position on the wire. Num of zero or less leaves the list empty. The list
		// is replaced wholesale, not merged.
		int Num;
		int i;
		int result;
		mStrongData.Clear();
		Num = mMsg.readInt();
		result = 0;
		for(i = 0; i < Num; i++)
		{
			result = mMsg.readInt();
			mStrongData.Add(result);
		}
	}

	/// <summary>
	/// Parses one suit-set description and caches it in mSuitSetDesp under its id, replacing any
	/// earlier entry with the same id. Wire layout: id, name, total piece count, equip count
	/// followed by that many equip ids, then a group count. Each group is a suit count, an
	/// attribute string, a value count and that many ints. For example, equipSize 2 means exactly
	/// two ints follow before iSize.
	/// </summary>
	private void netNotifySuitSetDesp(ByteArray mMsg){

		Dictionary<string,object> dd1 = new Dictionary<string,object>();
		Dictionary<string,object> dd2 = null;
		List<Dictionary<string,object>> ls = new List<Dictionary<string,object>>();
		int iSuitSetId = mMsg.readInt();
		string name = readString(mMsg);
		int iAllSetNum = mMsg.readInt();
		int equipSize = mMsg.readInt();
		List<int> equipIDList = new List<int>();
		for (int i = 0; i < equipSize; i++) {
			int equipId = mMsg.readInt ();
			equipIDList.Add(equipId);
		}
		int iSize = mMsg.readInt();
		int suitNum = 0;
		string strAttribs = string.Empty;
		int size = 0;
		for (int j = 0; j < iSize; j++) {
			// A new dictionary per group, each with its own iValue list, so the groups stored in
			// paramlist never share state.
			dd2 = new Dictionary<string,object>();
			suitNum = mMsg.readInt ();
			strAttribs = readString (mMsg);
			size = mMsg.readInt ();
			List<int> iValue = new List<int>();
			for(int k = 0; k < size; k++)
			{
				iValue.Add (mMsg.readInt ());
			}
			dd2.Add ("suitNum", suitNum);
			dd2.Add ("strAttribs", strAttribs);
			dd2.Add ("size", size);
			dd2.Add ("iValue", iValue);
			ls.Add (dd2);
		}
		dd1.Add ("iSuitSetId", iSuitSetId);
		dd1.Add ("name", name);
		dd1.Add ("iAllSetNum", iAllSetNum);
		dd1.Add ("equipSize", equipSize);
		dd1.Add ("equipIDList", equipIDList);
		dd1.Add ("iSize", iSize);
		dd1.Add ("paramlist", ls);
		// Writing through the indexer alone would give the same replace-or-insert result;
		// ContainsKey only selects which call does it.
		if (mSuitSetDesp.ContainsKey (iSuitSetId)) {
			mSuitSetDesp[iSuitSetId] = dd1;
				} else {
						mSuitSetDesp.Add (iSuitSetId, dd1);
				}
	}

	/// <summary>
	/// Eight ints arrive in a fixed order and are stored under the key names in that same order;
	/// reordering the Add calls would attach values to the wrong keys. The dictionary is handed to
	/// listeners under id 16397.
	/// </summary>
	private void netNotifyChartPlayerFacade(ByteArray mMsg){
		
		Dictionary<string,int> dd = new Dictionary<string,int>();
		dd.Add("cloth",mMsg.readInt ());
		dd.Add ("weapon", mMsg.readInt ());
		dd.Add ("mount", mMsg.readInt ());
		dd.Add ("wing", mMsg.readInt ());
		dd.Add ("helmet", mMsg.readInt ());
		dd.Add ("auratype", mMsg.readInt ());
		dd.Add ("addparam1", mMsg.readInt ());
		dd.Add ("addparam2", mMsg.readInt ());
		dispatchMsg (16397, dd, false);
	}

	//接收再次洗练消息
	private void netNotifyRearmResutl(ByteArray mMsg){ 
		// Wire order is type, totalNum, num, item count, the items (int type_id, string good_name,
		// int others), then remain_time and exp_add. good_array is added to resultD last, but the
		// wire order above is what the reads must follow. The result is dispatched as 13473.
		int arraySize = 0;
		Dictionary<object,object> resultD = new Dictionary<object, object> ();
		Dictionary<object,object> itemInfo;
		List<object> resultLs = new List<object> ();
		resultD.Add ("type", mMsg.readInt ());
		resultD.Add ("totalNum", mMsg.readInt ());
		resultD.Add ("num", mMsg.readInt ());
		arraySize = mMsg.readInt ();
		for(int i = 0; i < arraySize; i++){
			itemInfo = new Dictionary<object, object>();
			itemInfo.Add("type_id", mMsg.readInt ());
			itemInfo.Add("good_name", readString(mMsg));
			itemInfo.Add("others", mMsg.readInt ());
			resultLs.Add (itemInfo);
		}
		resultD.Add ("remain_time", mMsg.readInt ());
		resultD.Add ("exp_add", mMsg.readInt ());
		resultD.Add ("good_array", resultLs);
		dispatchMsg (13473, resultD, false);
	}

	//接收玩家详细信息
	private void netResInfoPlayer(ByteArray mMsg)
	{
		// Reads the detailed player record into mtrace, mirrors most of it onto the matching ghost
		// in mMap.mMiniGhosts, then dispatches the raw dictionary as 12945. The unboxing casts
		// further down must match the read types: player_id is read unsigned (uint) and gamemoney
		// as 64-bit (long). Casting them to any other type throws InvalidCastException.
		Dictionary<object,object> mtrace = new Dictionary<object, object>();
		mtrace.Add("player_id",mMsg.readUnsignedInt ());
		// The id is also kept in mTempSrcId, so code that runs after this handler can tell which
		// player the last record belonged to.
		mTempSrcId = (uint)mtrace["player_id"];
		mtrace.Add("name",readString(mMsg));
		mtrace.Add("guild",readString(mMsg));
		mtrace.Add("guildTitle",mMsg.readInt ());
		mtrace.Add("coutry",readString(mMsg));
		mtrace.Add("gender",mMsg.readInt ());
		mtrace.Add("gamemoney",mMsg.readInt64 ());
		mtrace.Add("rebornlevel",mMsg.readInt ());
		mtrace.Add("viplevel",mMsg.readInt ());
		mtrace.Add("job",mMsg.readInt ());
		mtrace.Add("lucky",mMsg.readInt ());
		mtrace.Add("max_hp",mMsg.readInt ());
		mtrace.Add("max_mp",mMsg.readInt ());
		mtrace.Add("ac",mMsg.readInt ());
		mtrace.Add("maxac",mMsg.readInt ());
		mtrace.Add("mac",mMsg.readInt ());
		mtrace.Add("maxmac",mMsg.readInt ());
		mtrace.Add("dc",mMsg.readInt ());
		mtrace.Add("maxdc",mMsg.readInt ());
		mtrace.Add("mc",mMsg.readInt ());
		mtrace.Add("maxmc",mMsg.readInt ());
		mtrace.Add("sc",mMsg.readInt ());
		mtrace.Add("maxsc",mMsg.readInt ());
		mtrace.Add("accuracy",mMsg.readInt ());
		mtrace.Add("dodge",mMsg.readInt ());
		mtrace.Add("timelevel",mMsg.readInt ());
		mtrace.Add("yuanshenlevel",mMsg.readInt ());
		mtrace.Add("yuanshenhplevel",mMsg.readInt ());
		mtrace.Add("yuanshenmaclevel",mMsg.readInt ());
		mtrace.Add("yuanshenmacmaxlevel",mMsg.readInt ());
		mtrace.Add("yuanshenaclevel",mMsg.readInt ());
		mtrace.Add("yuanshenacmaxlevel",mMsg.readInt ());
		mtrace.Add("yuanshenpower1level",mMsg.readInt ());
		mtrace.Add("yuanshenpower2level",mMsg.readInt ());
		mtrace.Add("mRemainTimeTipEquipt",mMsg.readInt ());
		mtrace.Add("level",mMsg.readInt ());
		mtrace.Add("allce",mMsg.readInt ());
		mtrace.Add("gemstone",mMsg.readInt ());
		mtrace.Add("upstone", mMsg.readInt ());
		mtrace.Add("max_NG", mMsg.readInt ());
		mtrace.Add("critical", mMsg.readInt ());
		mtrace.Add ("suitmark", mMsg.readInt ());
		mtrace.Add ("pkValue", mMsg.readInt());
		mtrace.Add ("critRate", mMsg.readInt());
		mtrace.Add ("DeCrit", mMsg.readInt());
		mtrace.Add ("mCritInjureFree", mMsg.readInt());

		InterGhost mTempGhost;
		// Get-or-create happens under the lock, so a record for a player not yet on the map still
		// produces a ghost. Field copying afterwards runs outside the lock on the ghost reference.
		lock (mMap.mMiniGhosts) {
			if(mMap.mMiniGhosts.ContainsKey((uint)mtrace["player_id"]))
			{
				mTempGhost = mMap.mMiniGhosts[(uint)mtrace["player_id"]];
			}
			else
			{
				mMap.mMiniGhosts[(uint)mtrace["player_id"]]	= new InterGhost();
				mTempGhost = mMap.mMiniGhosts[(uint)mtrace["player_id"]];
			}
		}

		// coutry is read and dispatched but not copied onto the ghost; upstone goes into
		// mUpgradeCount.
		mTempGhost.mID = (uint)mtrace["player_id"];
		mTempGhost.mName=(string)mtrace["name"];
		mTempGhost.mGuildName=(string)mtrace["guild"];
		mTempGhost.mGuildTitle=(int)mtrace["guildTitle"];
		
		mTempGhost.mGhostGender=(int)mtrace["gender"];
		mTempGhost.mGameMoney=(long)mtrace["gamemoney"];
		
		mTempGhost.mRebornLevel=(int)mtrace["rebornlevel"];
		mTempGhost.mVip=(int)mtrace["viplevel"];
		mTempGhost.mGhostJob=(int)mtrace["job"];
		mTempGhost.mLuckyValue=(int)mtrace["lucky"];
		mTempGhost.mMaxHp=(int)mtrace["max_hp"];
		mTempGhost.mMaxMp=(int)mtrace["max_mp"];
		mTempGhost.mMaxNeiGong=(int)mtrace["max_NG"];
		mTempGhost.mMaxAC = (int)mtrace ["maxac"];
		mTempGhost.mAC=(int)mtrace["ac"];
		mTempGhost.mMaxMAC=(int)mtrace["maxmac"];
		mTempGhost.mMAC=(int)mtrace["mac"];
		mTempGhost.mMaxDC=(int)mtrace["maxdc"];
		mTempGhost.mDC=(int)mtrace["dc"];
		mTempGhost.mMaxMC=(int)mtrace["maxmc"];
		mTempGhost.mMC=(int)mtrace["mc"];
		mTempGhost.mMaxSC=(int)mtrace["maxsc"];
		mTempGhost.mSC=(int)mtrace["sc"];
		mTempGhost.mAccuracy=(int)mtrace["accuracy"];
		mTempGhost.mDodge=(int)mtrace["dodge"];
		mTempGhost.timelevel=(int)mtrace["timelevel"];
		mTempGhost.yuanshenlevel=(int)mtrace["yuanshenlevel"];
		mTempGhost.yuanshenhplevel=(int)mtrace["yuanshenhplevel"];
		mTempGhost.yuanshenmaclevel=(int)mtrace["yuanshenmaclevel"];
		mTempGhost.yuanshenmacmaxlevel=(int)mtrace["yuanshenmacmaxlevel"];
		mTempGhost.yuanshenaclevel=(int)mtrace["yuanshenaclevel"];
		mTempGhost.yuanshenacmaxlevel=(int)mtrace["yuanshenacmaxlevel"];
		mTempGhost.yuanshenpower1level=(int)mtrace["yuanshenpower1level"];
		mTempGhost.yuanshenpower2level=(int)mtrace["yuanshenpower2level"];
		mTempGhost.mRemainTimeTipEquipt=(int)mtrace["mRemainTimeTipEquipt"];
		mTempGhost.mLevel=(int)mtrace["level"];
		mTempGhost.mAllce=(int)mtrace["allce"];
		mTempGhost.mGemStone=(int)mtrace["gemstone"];
		mTempGhost.mUpgradeCount=(int)mtrace["upstone"];
		mTempGhost.mMaxNeiGong=(int)mtrace["max_NG"];
		mTempGhost.mCritical=(int)mtrace["critical"];
		mTempGhost.mSuitMark=(int)mtrace["suitmark"];
		mTempGhost.mPKValue=(int)mtrace["pkValue"];
		mTempGhost.mCritRate = (int)mtrace ["critRate"];
		mTempGhost.mDeCrit = (int)mtrace ["DeCrit"];
		mTempGhost.mCritInjureFree = (int)mtrace ["mCritInjureFree"];
		dispatchMsg(12945, mtrace, false);
	}

	//获取通用模版信息
	private void netResCommonLuaMsg(ByteArray mMsg)
	{
		// Wire layout: window id, talk id, byte length, then that many raw bytes.
		int windowId = mMsg.readInt ();
		int talkId = mMsg.readInt ();
		int msgLen = mMsg.readInt ();
		Stream stm = null;
		// The payload bytes are wrapped as a stream straight from the buffer. rpos is then moved
		// past them by hand because no read call consumes them. With a length of zero or less, no
		// bytes are skipped and the msg entry is null.
		if (msgLen > 0) {
			stm = ByteArray.BytesToStream(mMsg.bytes ,mMsg.rpos ,msgLen);
			mMsg.rpos += msgLen;
		}
		Dictionary<object,object> dd = new Dictionary<object, object> ();
		dd.Add ("windowid", windowId);
		dd.Add ("talkid", talkId);
		dd.Add ("msg", stm);
		dispatchMsg (16406, dd, false);
	}


	private void processIOError()
	{
	}
	
	private void processSecurityError()
	{
	}


	/// <summary>
	/// Maps a skill type to fixed prompt text. Types 103–106 join two prompt strings, and 105 also
	/// appends a line break. Types 403 and 413, and any type not listed, give an empty string.
	/// </summary>
	public String get_skill_tip (int skill_type, int lv)//skill_type 技能类型， lv技能等级
	{
		switch (skill_type) {
				case 101:
						return PromptString.cSkillTipAI;

				case 102:
						return PromptString.cSkillTipAJ;

				case 103:
						return PromptString.cSkillTipAK + PromptString.cSkillTipAL;

				case 104:
						return PromptString.cSkillTipAM + PromptString.cSkillTipAN;

				case 105:
						return PromptString.cSkillTipAO + PromptString.cSkillTipAP + "<br>";

				case 106:
						return PromptString.cSkillTipAQ + PromptString.cSkillTipAR;

				case 401:
						return PromptString.cSkillTipAS;

				case 402:
						return PromptString.cSkillTipAT;

				case 403:
						return string.Empty;

				case 404:
						return PromptString.cSkillTipAU;

				case 405:
						return PromptString.cSkillTipAV;

				case 406:
						return PromptString.cSkillTipAW;

				case 407:
						return PromptString.cSkillTipAX;

				case 408:
						return PromptString.cSkillTipAY;
				case 409:
						return PromptString.cSkillTipAZ;

				case 410:
						return PromptString.cSkillTipBA;

				case 411:
						return PromptString.cSkillTipBB;

				case 412:
						return PromptString.cSkillTipBC;

				case 413:
						return string.Empty;

				case 414:
						return PromptString.cSkillTipBD;

				case 501:
						return PromptString.cSkillTipBE;

				case 502:
						return PromptString.cSkillTipBF;
				case 503:
						return PromptString.cSkillTipBG;
				case 504:
						return PromptString.cSkillTipBH;
				case 505:
						return PromptString.cSkillTipBI;
				case 506:
						return PromptString.cSkillTipBJ;
				case 507:
						return PromptString.cSkillTipBK;
				case 508:
						return PromptString.cSkillTipBM;
				case 509:
						return PromptString.cSkillTipBL;
				case 512:
						return PromptString.cSkillTipBN;
				case 513:
						return PromptString.cSkillTipBO;
				case 514:
						return PromptString.cSkillTipBP;
				case 107:
					return "向指定的目标施放一道剑气，对指定目标照成大量伤害。";
				case 800:
					return "自动拾取掉落的物品。";
		}

		return string.Empty;
	}
	
	/// <summary>
	/// Wraps value in colour tags looked up by class name. For example, a colour "ff0000" gives
	/// "[ff0000]value[-]". When the lookup returns an empty string, value comes back unchanged and
	/// untagged.
	/// </summary>
	public string makespan(string cls, string value)
	{
		string ss = PromptString.GetTipsColor(cls);
		if (ss != string.Empty)
		{
			return string.Concat("[", ss, "]", value,"[-]");
		}
		return value;
	}
	
	/// <summary>
	/// Builds the coloured display name. It starts from the definition's name, and only names
	/// containing neither "(" nor "[" go through the regex replace. Bit 1 of mItemFlags adds the
	/// bound suffix. An item level above zero adds " +level" in the upgrade colour; for example,
	/// level 3 adds " +3". Quality 1–5 then wraps the whole string in one fixed colour each; any
	/// other quality leaves it unwrapped.
	/// </summary>
	private string tip_make_name(InterItem item, InterItemDef item_define)
	{
		string text = item_define.mName;
		int lv = item.mLevel;
		
		if(text.IndexOf("(") < 0 && text.IndexOf("[") < 0)
		{
			string p = "/[0-9]/g";
			text=Regex.Replace(text,p,"");
		}
		
		
		
		string result = string.Empty;
		if(0 != (item.mItemFlags & 1))
		{
			if(0 != (item.mItemFlags & 1))
			{
				result += text + "(绑)";
			}
			else
			{
				if(0 != (item.mItemFlags & 2))
				{
					result += text + "(使用绑定)";
				}
				else
				{
					result += text;
				}
			}
		}
		else
		{
			result += text;
		}
		if (lv > 0)
		{
			result += makespan("i_name_upgrade_lv", " +" + lv);
		}
		switch(item_define.mQuality)
		{
			case 1:
			result = string.Concat("[00b1ff]",result,"[-]");
			break;
			case 2:
			result = string.Concat("[f100ff]",result,"[-]");
			break;
			case 3:
			result = string.Concat("[fffa00]",result,"[-]");
			break;
			case 4:
			result = string.Concat("[ff8400]",result,"[-]");
			break;
			case 5:
			result = string.Concat("[ff0000]",result,"[-]");
			break;
				
			default:
			break;
		}
		return result;
	}
	
	/// <summary>
	/// A weight of zero or less yields an empty string, so callers can concatenate the result
	/// without checking.
	/// </summary>
	private string tip_make_weight(int w)
	{
		if (w > 0)
		{
			return makespan("i_weight", PromptString.cItemTipWeight + w);
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Bit 1 of flag adds the bind text. Bit 2 adds the use-bind text, but only for type ids that
	/// IsDissipative rejects. When both appear they are joined by a space; for example, flag 3 on
	/// such an item gives both texts, space-separated. Empty results are returned without colour
	/// tags.
	/// </summary>
	private string tip_make_flag(int typeid, int flag)
	{
		string result = string.Empty;
		if(0 != (flag & 1))
		{
			if (result.Length > 0)
			{
				result += " ";
			}
			result += PromptString.cItemTipBind;
		}
		if(!InterItemDef.IsDissipative(typeid))
		{
			if(0 != (flag & 2))
			{
				if (result.Length > 0)
				{
					result += " ";
				}
				result += PromptString.cItemTipUseBind;
			}
		}
		
		if (result.Length > 0)
		{
			result = makespan("i_flag", result);
		}
		return result;
	}
	
	/// <summary>
	/// The base value is a third of the definition price, using integer division. Equipment scales
	/// it by current over maximum durability. For example, price 900 at 50 of 100 durability gives
	/// 900/3*50/100 = 150. Anything that works out to zero or below is raised to 1. Bit 1 of
	/// mItemFlags selects the bound-currency suffix.
	/// </summary>
	private string tip_make_sell_price(InterItem item, InterItemDef item_define)
	{
		string result = string.Empty;
		int a = item_define.mPrice / 3;
		if(InterItemDef.IsEquipment(item.mTypeID))
		{
			a = (int)((double)item_define.mPrice / 3 * (double)item.mDuration / (double)item.mDuraMax);
		}
		if(a <= 0)
		{
			a = 1;
		}
		if(0 != (item.mItemFlags & 1))
		{
			result = makespan("i_sell_price", PromptString.cItemTipShopSell + a + PromptString.cItemTipBindGM);
		}
		else
		{
			result = makespan("i_sell_price", PromptString.cItemTipShopSell + a + PromptString.cItemTipGM);
		}
		return result;
	}
	
	/// <summary>
	/// Formats a shop price line and records affordability in dds["DDcanbuy"]. price_type 0 checks
	/// mGameMoney, 1 mVCoin, 2 mVCoinBind and 3 mGameMoneyBind, each against price. o must hold
	/// boxed ints under price_type and price, or the casts throw. Any other price_type returns an
	/// empty string and leaves dds untouched. This method emits span class markup, not the bracket
	/// tags that makespan uses.
	/// </summary>
	private string tip_make_sell_price1(InterItem item, InterItemDef item_define, Dictionary<object,object> o, Dictionary<object,object> dds)
	{
		string result = string.Empty;
		int x = item_define.mPrice / 3;
		if((int)o["price_type"] == 3)
		{
			if(mMainCharacter.mGameMoneyBind >= (int)o["price"])
			{
				result = "<br>" +"<span class='limitok'>"+ PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipBindGM + "</span>" ;
				dds["DDcanbuy"] = true;
			}
			else
			{
				result = "<br>" +"<span class='limitfail'>"+ PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipBindGM + "</span>" ;
				dds["DDcanbuy"] = false;
			}
		}
		if((int)o["price_type"] == 2)
		{
			if(mMainCharacter.mVCoinBind >= (int)o["price"])
			{
				result = "<br>" +"<span class='limitok'>"+ PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipVcoinBind + "</span>" ;
				dds["DDcanbuy"] = true;
			}
			else
			{
				result = "<br>" +"<span class='limitfail'>"+ PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipVcoinBind + "</span>" ;
				dds["DDcanbuy"] = false;
			}
		}
		if((int)o["price_type"] == 1)
		{
			if(mMainCharacter.mVCoin >= (int)o["price"])
			{
				result = "<br>" +"<span class='limitok'>"+ PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipVcoin + "</span>" ;
				dds["DDcanbuy"] = true;
			}
			else
			{
				result = "<br>" +"<span class='limitfail'>"+ PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipVcoin + "</span>" ;
				dds["DDcanbuy"] = false;
			}
		}
		if((int)o["price_type"] == 0)
		{
			if(mMainCharacter.mGameMoney >= (int)o["price"])
			{
				result = "<br>" +"<span class='limitok'>"+ PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipGM + "</span>" ;
				dds["DDcanbuy"] = true;
			}
			else
			{
				result = "<br>" +"<span class='limitfail'>"+ PromptString.cShopPrice + ":" + o["price"] + PromptString.cItemTipGM + "</span>" ;
				dds["DDcanbuy"] = false;
			}
		}
		
		return result;	
	}
	
	/// <summary>
	/// Returns an empty string when the definition has no description text; otherwise the text is
	/// wrapped in the i_desp colour.
	/// </summary>
	private string tip_make_desp(InterItemDef item_define)
	{
		string result = string.Empty;
		if (item_define.mDesp.Length > 0)
		{
			result += makespan("i_desp", (string)item_define.mDesp);
		}
		return result;
	}
}
