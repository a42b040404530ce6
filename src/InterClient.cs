/*
 * Decodes server notifications and replies for the game client. Each handler reads its fields from
 * the ByteArray in a fixed order. It then stores them in client fields, on mMainCharacter or in
 * the map's ghost tables, or forwards them to listeners through dispatchMsg with a numeric id and
 * a payload. Fields are read one after another, so each handler's read order must match the
 * sender's layout exactly; one read too many or too few shifts every later value. Several shared
 * collections are locked while being changed, and every dispatchMsg call here passes false as its
 * third argument.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using UnityEngine;

using InterMsg;
using PDefine;

public partial class InterClient : MonoBehaviour
{
  /// <summary>
  /// Reads a 36-integer item bonus record and appends it, as an InterItemPlusDef, to the mPlusA
  /// list of the item definition keyed by its type id in mItemDesp2. If that type id is absent or
  /// maps to null, the record is dropped. Because the reads all come first, the message is consumed
  /// in full either way.
  /// </summary>
  private void netNotifyItemPlusDesp(ByteArray msg)
  {
    int mItemPlusDef = msg.readInt();
    int mItemTypeID = msg.readInt();
    int mNeedType = msg.readInt();
    int mNeedParam1 = msg.readInt();
    int mNeedParam2 = msg.readInt();
    int mNeedParam3 = msg.readInt();
    int mNeedParam4 = msg.readInt();
    int mNeedParam5 = msg.readInt();
    int mAC = msg.readInt();
    int mACMax = msg.readInt();
    int mMAC = msg.readInt();
    int mMACMax = msg.readInt();
    int mDC = msg.readInt();
    int mDCMax = msg.readInt();
    int mMC = msg.readInt();
    int mMCMax = msg.readInt();
    int mSC = msg.readInt();
    int mSCMax = msg.readInt();
    int mLuck = msg.readInt();
    int mCurse = msg.readInt();
    int Accuracy = msg.readInt();
    int Dodge = msg.readInt();
    int mCriteRate = msg.readInt();
    int AntiMagic = msg.readInt();
    int AntiPosion = msg.readInt();
    int HpRecover = msg.readInt();
    int MpRecover = msg.readInt();
    int XixueProb = msg.readInt();
    int XixuePres = msg.readInt();
    int FantanProb = msg.readInt();
    int FantanPres = msg.readInt();
    int MaxHP = msg.readInt();
    int MaxMP = msg.readInt();
    int MaxHPPres = msg.readInt();
    int MaxMPPres = msg.readInt();
    int mComatEffectiveness = msg.readInt();
    // The lookup and the append both happen under the mItemDesp2 lock, so another thread cannot
    // see the definition half-updated.
    lock (mItemDesp2)
    {
      if (mItemDesp2.ContainsKey(mItemTypeID))
      {
        InterMsg.InterItemDef itemDef = mItemDesp2[mItemTypeID];
        if (itemDef != null)
        {
          InterMsg.InterItemPlusDef plusDef = new InterMsg.InterItemPlusDef();
          plusDef.mItemPlusDef = mItemPlusDef;
          plusDef.mItemTypeID = mItemTypeID;
          plusDef.mNeedType = mNeedType;
          plusDef.mNeedParam1 = mNeedParam1;
          plusDef.mNeedParam2 = mNeedParam2;
          plusDef.mNeedParam3 = mNeedParam3;
          plusDef.mNeedParam4 = mNeedParam4;
          plusDef.mNeedParam5 = mNeedParam5;
          plusDef.mAC = mAC;
          plusDef.mACMax = mACMax;
          plusDef.mMAC = mMAC;
          plusDef.mMACMax = mMACMax;
          plusDef.mDC = mDC;
          plusDef.mDCMax = mDCMax;
          plusDef.mMC = mMC;
          plusDef.mMCMax = mMCMax;
          plusDef.mSC = mSC;
          plusDef.mSCMax = mSCMax;
          plusDef.mLuck = mLuck;
          plusDef.mCurse = mCurse;
          plusDef.Accuracy = Accuracy;
          plusDef.Dodge = Dodge;
          plusDef.mCriteRate = mCriteRate;
          plusDef.AntiMagic = AntiMagic;
          plusDef.AntiPosion = AntiPosion;
          plusDef.HpRecover = HpRecover;
          plusDef.MpRecover = MpRecover;
          plusDef.XixueProb = XixueProb;
          plusDef.XixuePres = XixuePres;
          plusDef.FantanProb = FantanProb;
          plusDef.FantanPres = FantanPres;
          plusDef.MaxHP = MaxHP;
          plusDef.MaxMP = MaxMP;
          plusDef.MaxHPPres = MaxHPPres;
          plusDef.MaxMPPres = MaxMPPres;
          plusDef.mComatEffectiveness = mComatEffectiveness;

          // Entries are appended, never replaced. The same record sent twice leaves two matching
          // entries in mPlusA.
          itemDef.mPlusA.Add(plusDef);
        }
      }
    }
  }
  /// <summary>
  /// The header is type, total and page size, followed by mPageSize entries. Types 1 to 4 each
  /// rebuild one treasure list from entries of int type_id, string name and int color. Type 5
  /// entries carry a position instead of a color, and each one removes the bag item at that
  /// position. Any other type reads nothing past the header.
  /// </summary>
  private void netNotifyTreasuresList(ByteArray msg)
  {
    int mType = msg.readInt();
    int mTotal = msg.readInt();
    int mPageSize = msg.readInt();
    int i = 0;
    // This first dictionary is only a placeholder; every loop iteration allocates a new one, so
    // each list element is a separate object.
    Dictionary<object, object> dic = new Dictionary<object, object>();
    if (mType == 1)
    {
      // The old list is emptied before it is replaced, so code still holding the previous
      // reference sees an empty list rather than the old page.
      mTreasureFindResult.Clear();
      mTreasureFindResult = null;
      mTreasureFindResult = new List<object>();
      for (i = 0; i < mPageSize; i++)
      {
        dic = new Dictionary<object, object>();
        dic.Add("type_id", msg.readInt());
        dic.Add("treasure_name", readString(msg));
        dic.Add("treasure_color", msg.readInt());
        mTreasureFindResult.Add(dic);
      }
    }
    else if (mType == 2)
    {
      // A fresh list is assigned here without clearing the old one, so holders of the previous
      // list keep the previous page.
      mTreasureList = null;
      mTreasureList = new List<object>();
      for (i = 0; i < mPageSize; i++)
      {
        dic = new Dictionary<object, object>();
        dic.Add("type_id", msg.readInt());
        dic.Add("treasure_name", readString(msg));
        dic.Add("treasure_color", msg.readInt());
        mTreasureList.Add(dic);
      }
    }
    else if (mType == 3)
    {
      mTreasureRecentList = null;
      mTreasureRecentList = new List<object>();
      for (i = 0; i < mPageSize; i++)
      {
        dic = new Dictionary<object, object>();
        dic.Add("type_id", msg.readInt());
        dic.Add("treasure_name", readString(msg));
        dic.Add("treasure_color", msg.readInt());
        mTreasureRecentList.Add(dic);
      }
    }
    else if (mType == 4)
    {
      mTreasureFindNews = null;
      mTreasureFindNews = new List<object>();
      for (i = 0; i < mPageSize; i++)
      {
        dic = new Dictionary<object, object>();
        dic.Add("type_id", msg.readInt());
        dic.Add("treasure_name", readString(msg));
        dic.Add("treasure_color", msg.readInt());
        mTreasureFindNews.Add(dic);
      }
      // Only type 4 notifies listeners. Types 1 to 3 only update state that other code reads
      // later.
      dispatchMsg(13424, null, false);
    }
    else if (mType == 5)
    {
      // A position with no matching bag item is simply skipped. Each entry takes the mItems lock
      // on its own rather than holding it for the whole loop.
      for (i = 0; i < mPageSize; i++)
      {
        dic = new Dictionary<object, object>();
        dic.Add("type_id", msg.readInt());
        dic.Add("treasure_name", readString(msg));
        dic.Add("position", msg.readInt());
        lock (mMainCharacter.mItems)
        {
          if (mMainCharacter.mItems.ContainsKey(dic["position"]))
          {
            mMainCharacter.mItems.Remove(dic["position"]);
          }
        }
      }

    }
  }
  /// <summary>
  /// The three values are stored before the dispatch, which carries no payload, so listeners must
  /// read mBlackBoardFlags, mBlackBoardTitle and mBlackBoardMsg.
  /// </summary>
  private void netNotifyBlackBoard(ByteArray msg)
  {
    int flags = msg.readInt();
    string aTitle = readString(msg);
    string aMessage = readString(msg);
    mBlackBoardFlags = flags;
    mBlackBoardTitle = aTitle;
    mBlackBoardMsg = aMessage;
    dispatchMsg(16240, null, false);
  }
  /// <summary>
  /// Applies one friend record keyed by name. A negative title removes a known friend; otherwise
  /// the record is updated or inserted. For example, title -1 for a name not in mFriends changes
  /// nothing. Title 0 for a new name adds a dictionary holding all ten fields, including the name.
  /// </summary>
  private void netNotifyFriendChange(ByteArray msg)
  {
    string name = readString(msg);
    int title = msg.readInt();
    int online_state = msg.readInt();
    int job = msg.readInt();
    int level = msg.readInt();
    int rebornlevel = msg.readInt();
    int gender = msg.readInt();
    int comat_effectiveness = msg.readInt();
    int vip_time = msg.readInt();
    string guildName = readString(msg);
    lock (mMainCharacter.mFriends)
    {
      if (mMainCharacter.mFriends.ContainsKey(name))
      {
        if (title < 0) { mMainCharacter.mFriends.Remove(name); }
        else
        {
          // The existing dictionary is changed in place, so anything already holding it sees the
          // new values without getting a new object.
          Dictionary<object, object> f = (Dictionary<object, object>)mMainCharacter.mFriends[name];
          f["title"] = title;
          f["online_state"] = online_state;
          f["job"] = job;
          f["level"] = level;
          f["rebornlevel"] = rebornlevel;
          f["gender"] = gender;
          f["comat_effectiveness"] = comat_effectiveness;
          f["vip_time"] = vip_time;
          f["guildName"] = guildName;
        }
      } else {
        if (title >= 0) {
          Dictionary<object, object> e = new Dictionary<object, object>();
          e.Add("name", name);
          e.Add("title", title);
          e.Add("online_state", online_state);
          e.Add("job", job);
          e.Add("level", level);
          e.Add("rebornlevel", rebornlevel);
          e.Add("gender", gender);
          e.Add("comat_effectiveness", comat_effectiveness);
          e.Add("vip_time", vip_time);
          e.Add("guildName", guildName);
          mMainCharacter.mFriends[name] = e;
        }
      }
    }
  }
  private void netNotifyGuiOpenPanel(ByteArray msg)
  {
    int param = msg.readInt();
    dispatchMsg(16233, param, false);
  }
  /// <summary>
  /// Each chat handler forwards a single string. The channel is told apart only by the dispatch id.
  /// </summary>
  private void netResMapChat(ByteArray msg)
  {
    string content = readString(msg);

    dispatchMsg(12545, content, false);
  }
  private void netResPrivateChat(ByteArray msg)
  {
    Dictionary<object, object> dic = new Dictionary<object, object>();
    // Three strings arrive in order: uid, target name and message text.
    dic.Add("uid", readString(msg));

    dic.Add("targetname", readString(msg));
    dic.Add("msg", readString(msg));
    dispatchMsg(12561, dic, false);
  }
  private void netResGroupChat(ByteArray msg)
  {
    string content = readString(msg);

    dispatchMsg(12593, content, false);
  }
  private void netResGuildChat(ByteArray msg)
  {
    string content = readString(msg);

    dispatchMsg(12577, content, false);
  }
  private void netResNormalChat(ByteArray msg)
  {
    string content = readString(msg);

    dispatchMsg(12609, content, false);
  }
  private void netResUpgradeNoGold(ByteArray msg)
  {
    int param = msg.readInt();

    dispatchMsg(14870, param, false);
  }
  private void netResWorldChat(ByteArray msg)
  {
    string content = readString(msg);

    dispatchMsg(12641, content, false);
  }
  private void netResHornChat(ByteArray msg) {
    string content = readString(msg);

    dispatchMsg(12625, content, false);
  }
  /// <summary>
  /// Both values are stored before a payload-free dispatch, so listeners read mProsperity and
  /// mProsperityNext.
  /// </summary>
  private void netNotifyProsperityChange(ByteArray msg) {
    mProsperity = msg.readInt();
    mProsperityNext = msg.readInt();
    dispatchMsg(16232, null, false);
  }
  /// <summary>
  /// Reads pos, type_id, ret and msg, then caches each in its own field and also dispatches the
  /// dictionary. The casts unbox the values just added, so the int and string types match exactly.
  /// </summary>
  private void netResInfoItemExchange(ByteArray msg) {
    Dictionary<object, object> dic = new Dictionary<object, object>();
    dic.Add("pos", msg.readInt());
    dic.Add("type_id", msg.readInt());
    dic.Add("ret", msg.readInt());
    dic.Add("msg", readString(msg));
    mInfoItemExchangeResult = (int)dic["ret"];
    mInfoItemExchangePos = (int)dic["pos"];
    mInfoItemExchangeMsg = (string)dic["msg"];
    mInfoItemExchangeTypeID = (int)dic["type_id"];
    dispatchMsg(13937, dic, false);
  }
  /// <summary>
  /// Same wire layout without the message string. The result is only dispatched, not cached.
  /// </summary>
  private void netResItemExchange(ByteArray msg) {
    Dictionary<object, object> dic = new Dictionary<object, object>();
    dic.Add("pos", msg.readInt());
    dic.Add("type_id", msg.readInt());
    dic.Add("ret", msg.readInt());
    dispatchMsg(13953, dic, false);
  }
  /// <summary>
  /// The header is type, page, row count and the player's own rank. Each row copies type and page
  /// and then reads seven fields. The list stored in mChartData is the same object sent as the
  /// payload. A row count of 0 still stores and dispatches an empty list.
  /// </summary>
  private void netResGetChartInfo(ByteArray msg) {
    int mDDType = msg.readInt();
    int mDDPage = msg.readInt();
    int mDDSize = msg.readInt();
    int mDDMyRank = msg.readInt();
    List<Dictionary<object, object>> value = new List<Dictionary<object, object>>();
    for (int i = 0; i < mDDSize; i++) {
      Dictionary<object, object> dic = new Dictionary<object, object>();
      dic.Add("DDType", mDDType);
      dic.Add("DDPage", mDDPage);
      dic.Add("DDName", readString(msg));
      dic.Add("DDLevel", msg.readInt());
      dic.Add("DDJob", msg.readInt());
      dic.Add("DDVip", msg.readInt());
      dic.Add("DDRebornLevel", msg.readInt());
      dic.Add("DDGuildName", readString(msg));
      dic.Add("DDParam", msg.readInt());
      value.Add(dic);
    }
    mChartType = mDDType;
    mChartPage = mDDPage;
    mChartMyRank = mDDMyRank;
    mChartData = value;
    dispatchMsg(15185, value, false);
  }
  /// <summary>
  /// Keeps mConsignSellItemsInfo keyed by position. For a known position, an already stored status
  /// of 3 removes the entry and the new values are ignored; any other stored status is overwritten
  /// with the incoming values. For an unknown position, the entry is kept only when the incoming
  /// status is 1, 2 or 4. For example, a new position arriving with status 3 is not stored, yet the
  /// dispatch still fires.
  /// </summary>
  private void netResConsignSellStatusChange(ByteArray msg) {
    int mPosition = msg.readInt();
    int mRemainTime = msg.readInt();
    int mMoneyType = msg.readInt();
    int mMoneyNum = msg.readInt();
    int mItemStatus = msg.readInt();
    Dictionary<object, object> dic;
    if (mMainCharacter.mConsignSellItemsInfo.ContainsKey(mPosition))
    {
      dic = (Dictionary<object, object>)mMainCharacter.mConsignSellItemsInfo[mPosition];
      if ((int)dic["mItemStatus"] == 3)
      {
        mMainCharacter.mConsignSellItemsInfo.Remove(mPosition);
      }
      else
      {
        dic["mPosition"] = mPosition;
        dic["mRemainTime"] = mRemainTime;
        dic["mMoneyType"] = mMoneyType;
        dic["mMoneyNum"] = mMoneyNum;
        dic["mItemStatus"] = mItemStatus;
      }
    }
    else
    {
      dic = new Dictionary<object, object>();
      dic.Add("mPosition", mPosition);
      dic.Add("mRemainTime", mRemainTime);
      dic.Add("mMoneyType", mMoneyType);
      dic.Add("mMoneyNum", mMoneyNum);
      dic.Add("mItemStatus", mItemStatus);
      if ((int)dic["mItemStatus"] == 1 || (int)dic["mItemStatus"] == 2 || (int)dic["mItemStatus"] == 4)
      {
        mMainCharacter.mConsignSellItemsInfo[dic["mPosition"]] = dic;
      }
    }
    dispatchMsg(16294, null, false);
  }
  /// <summary>
  /// Three integers go into a string-to-int dictionary that is only dispatched, not stored.
  /// </summary>
  private void netNotifyWorldLevelEffect(ByteArray mMsg)
  {
    Dictionary<string, int> dic = new Dictionary<string, int>();
    dic.Add("ilevel", mMsg.readInt());
    dic.Add("ireborn_level", mMsg.readInt());
    dic.Add("ipercentage", mMsg.readInt());

    dispatchMsg(15105, dic, false);
  }
  /// <summary>
  /// Type and page are stored directly in fields. Each row reads two item ids, consigner, remaining
  /// time, price type and price amount, in that order. The payload-free dispatch leaves listeners
  /// to read mConsignBuyData.
  /// </summary>
  private void netResGetConsignBuyInfo(ByteArray msg) {
    mConsignBuyType = msg.readInt();
    mConsignBuyPage = msg.readInt();
    int mDDSize = msg.readInt();
    List<object> value = new List<object>();
    for (int i = 0; i < mDDSize; i++) {
      Dictionary<object, object> dic = new Dictionary<object, object>();
      dic.Add("DDitemid1", msg.readInt());
      dic.Add("DDitemid2", msg.readInt());
      dic.Add("DDconsigner", readString(msg));
      dic.Add("DDremainTime", msg.readInt());
      dic.Add("DDpriceType", msg.readInt());
      dic.Add("DDpriceNum", msg.readInt());
      value.Add(dic);
    }
    mConsignBuyData = value;
    dispatchMsg(16296, null, false);
  }
  /// <summary>
  /// Six header integers are followed by exactly nine huntid/enable pairs. The nine is fixed here
  /// and not sent on the wire, so the sender must always write nine pairs.
  /// </summary>
  private void netResGetHuntLifeInfo(ByteArray msg) {
    mCurHuntPage = msg.readInt();
    mHuntPage = msg.readInt();
    mFreeHuntTimes = msg.readInt();
    mHuntLifeTimes = msg.readInt();
    mHuntBuyTimes = msg.readInt();
    mLightHuntTimes = msg.readInt();
    List<object> value = new List<object>();
    for (int i = 0; i < 9; i++) {
      Dictionary<object, object> dic = new Dictionary<object, object>();
      dic.Add("huntid", msg.readInt());
      dic.Add("enable", msg.readInt());
      value.Add(dic);
    }
    mHuntData = value;
    dispatchMsg(16285, null, false);
  }
  /// <summary>
  /// Ghosts in mGhosts are keyed by the decimal string of their id. An unknown ghost id changes
  /// nothing and dispatches nothing.
  /// </summary>
  private void netNotifyTeamInfo(ByteArray msg) {
    int mGhostID = msg.readInt();
    int teamID = msg.readInt();
    string teamName = readString(msg);
    lock (mMap.mGhosts)
    {
      if (mMap.mGhosts.ContainsKey(mGhostID.ToString()))
      {
        InterMsg.InterGhost gs = (InterMsg.InterGhost)mMap.mGhosts[mGhostID.ToString()];
        gs.mTeamID = teamID;
        gs.mTeamName = teamName;
        dispatchMsg(16230, mGhostID, false);
      }
    }
  }
  /// <summary>
  /// Stores seven offline-experience values without dispatching, so consumers must read the fields
  /// themselves.
  /// </summary>
  private void netNotifyOfflineExpInfo(ByteArray msg)
  {
    mOfflineTime = msg.readInt();
    mOfflineTimeValide = msg.readInt();
    mOfflineTimeValideMax = msg.readInt();
    mOfflineExp = msg.readInt();
    mOfflinePrice1 = msg.readInt();
    mOfflinePrice2 = msg.readInt();
    mOfflinePrice4 = msg.readInt();
  }
  /// <summary>
  /// Reads fourteen fields for a player. mBeautySrcId is always set. When the beauty value is
  /// positive, some of the values are also copied into client-level fields and mBeautyFlag becomes
  /// 1. A known ghost is updated and 16135 is dispatched. An unknown one is created and registered
  /// without any dispatch.
  /// </summary>
  private void netNotifyPlayerChange(ByteArray msg)
  {
    uint mGhostID = msg.readUnsignedInt(); 
    mBeautySrcId = mGhostID;
    int mGhostOldCloth = msg.readInt(); 
    int mGhostCloth = msg.readInt(); 
    int mGhostBeauty = msg.readInt(); 
    int mGhostWeapon = msg.readInt(); 
    int mWings = msg.readInt();           
    int mDoAction = msg.readInt();        
    int mEquipEffect = msg.readInt();     
    int mYuanShenLevel = msg.readInt();   
    int mVip = msg.readInt();             
    int mUpgradeCount = msg.readInt();
    int mGemStone = msg.readInt();
    int mInsignia = msg.readInt();
    int mSuitMark = msg.readInt();
    if (mGhostBeauty > 0)
    {
      mBeautyFlag = 1;
      mOldCloth = mGhostOldCloth;
      mWeapon = mGhostWeapon;
      mClientDoAction = mDoAction;
      mEquipef = mEquipEffect;
    }
    lock (mMap.mGhosts)
    {
      // The key is the uint id turned into a string, matching how entries are added below.
      if (mMap.mGhosts.ContainsKey(mGhostID.ToString()))
      {
        InterMsg.InterGhost gs = (InterMsg.InterGhost)mMap.mGhosts[mGhostID.ToString()];
        gs.mCloth = mGhostCloth;
        gs.mWeapon = mGhostWeapon;
        gs.mWing = mWings;
        gs.mClientDoAction = mDoAction;
        gs.mEquipEffect = mEquipEffect;
        gs.yuanshenlevel = mYuanShenLevel;
        gs.mVip = mVip;
        gs.mUpgradeCount = mUpgradeCount;
        gs.mGemStone = mGemStone;
        gs.mInsignia = mInsignia;
        gs.mSuitMark = mSuitMark;
        dispatchMsg(16135, mGhostID, false);
      }else{
        InterMsg.InterGhost gs = new InterMsg.InterGhost();
        gs.mID = mGhostID;
        gs.mCloth = mGhostCloth;
        gs.mWeapon = mGhostWeapon;
        gs.mWing = mWings;
        gs.mClientDoAction = mDoAction;
        gs.mEquipEffect = mEquipEffect;
        gs.yuanshenlevel = mYuanShenLevel;
        gs.mVip = mVip;
        gs.mUpgradeCount = mUpgradeCount;
        gs.mGemStone = mGemStone;
        gs.mInsignia = mInsignia;
        gs.mSuitMark = mSuitMark;

        // Add cannot hit a duplicate key here because the ContainsKey check ran under the same
        // mGhosts lock. mRemoveGhosts is locked inside mGhosts, so any code taking both locks in
        // the reverse order could deadlock.
        mMap.mGhosts.Add(gs.mID.ToString(), gs);
        lock (mMap.mRemoveGhosts)
        {
          mMap.mRemoveGhosts.Remove(gs.mID.ToString());
        }
      }
    }
  }
  /// <summary>
  /// Unlike mGhosts, mMiniGhosts is keyed by the uint id itself. A missing ghost is created first,
  /// so the two stored values always land on an entry. No dispatch follows.
  /// </summary>
  private void netNotyfyInfoAvatarChange(ByteArray msg)
  {
    uint ghostid = msg.readUnsignedInt(); 
    int actionID = msg.readInt(); 
    int powerVal = msg.readInt();        
    lock (mMap.mMiniGhosts)
    {
      if (!mMap.mMiniGhosts.ContainsKey(ghostid))
        mMap.mMiniGhosts[ghostid] = new InterGhost();
      InterGhost infoavatar = mMap.mMiniGhosts[ghostid];
      infoavatar.mClientDoAction = actionID;
      infoavatar.mEquipEffect = powerVal;
    }

  }
  /// <summary>
  /// Reads a flag, then a count of package-type/position pairs. The item at each position is
  /// removed from mItems whatever its package type, and missing positions are ignored. The dispatch
  /// passes -1 for both position and show_flags.
  /// </summary>
  public void netNotifyItemChangePackage(ByteArray msg)
  {
    int mDirectFlag = msg.readInt();             
    int mRemoveItemCount = msg.readInt();         
    for (int i = 0; i < mRemoveItemCount; i++)
    {
      int mPackageType = msg.readInt(); 
      int mRemovePosition = msg.readInt(); 
      lock (mMainCharacter.mItems)
      {
        if (mMainCharacter.mItems.ContainsKey(mRemovePosition))
        {
          mMainCharacter.mItems.Remove(mRemovePosition);
        }
      }
    }
    Dictionary<string, int> dic = new Dictionary<string, int>();
    dic["position"] = -1;
    dic["show_flags"] = -1;
    dispatchMsg(16134, dic, false);
  }



  //镶嵌位置定义
  public void notifyGemStonePosDefData(ByteArray msg)
  {
    // A count is followed by eleven integers per slot definition. The list is only dispatched, not
    // kept.
    List<EquipBarGemInfo> posDefInfoList = new List<EquipBarGemInfo>();
    int dataLen = msg.readInt();
    for (int i = 0; i < dataLen; ++i)
    {
      EquipBarGemInfo posDefInfo = new EquipBarGemInfo();
      posDefInfo.mPosID = msg.readInt();             
      posDefInfo.mJobType = msg.readInt();             
      posDefInfo.mOpenLevel = msg.readInt();             
      posDefInfo.mHoldLevel1 = msg.readInt();                
      posDefInfo.mHoldLevel2 = msg.readInt();              
      posDefInfo.mHoldLevel3 = msg.readInt();              
      posDefInfo.mHoldLevel4 = msg.readInt();            
      posDefInfo.mHoldType1 = msg.readInt();
      posDefInfo.mHoldType2 = msg.readInt();
      posDefInfo.mHoldType3 = msg.readInt();
      posDefInfo.mHoldType4 = msg.readInt();
      posDefInfoList.Add(posDefInfo);
    }
    dispatchMsg(16403, posDefInfoList, false);
  }    

  //装备镶嵌数据改变
  public void notifyGemStonePosChange(ByteArray msg)
  {      
    // Reads a ghost id, a slot position and four held item ids. Indexing assumes mHoldItemIds
    // already has at least four elements. The record replaces the slot entry on the main character
    // or on a known mini ghost. An unknown mini ghost is ignored, and no dispatch follows.
    int ghostID = msg.readInt();
    EquipGemInfo gemInfo = new EquipGemInfo();
    gemInfo.mPosID = msg.readInt();
    for (int i = 0; i < 4; ++i)
    {
      gemInfo.mHoldItemIds[i] = msg.readInt();
    }
    if (mMainCharacter.mID == (ulong)ghostID)
    {
      // Whether or not Add runs, the assignment after it leaves the new gemInfo stored for that
      // slot.
      if (!mMainCharacter.mEquipGemInfoDic.ContainsKey(gemInfo.mPosID)) mMainCharacter.mEquipGemInfoDic.Add(gemInfo.mPosID, gemInfo);
      mMainCharacter.mEquipGemInfoDic[gemInfo.mPosID] = gemInfo;
    }
    else
    {
      //其他角色的改变
      lock (mMap.mMiniGhosts)
      {
        if (mMap.mMiniGhosts.ContainsKey((uint)ghostID))
        {
          InterGhost gs = mMap.mMiniGhosts[(uint)ghostID];
          if (!gs.mEquipGemInfoDic.ContainsKey(gemInfo.mPosID)) gs.mEquipGemInfoDic.Add(gemInfo.mPosID, gemInfo);
          gs.mEquipGemInfoDic[gemInfo.mPosID] = gemInfo;
        }
      }
    }
  }

  /// <summary>
  /// The source id is read unsigned, then the message text.
  /// </summary>
  private void netNotifyMonsterChat(ByteArray msg)
  {
    Dictionary<object, object> dic = new Dictionary<object, object>();
    dic.Add("srcid", msg.readUnsignedInt());
    dic.Add("msg", readString(msg));
    dispatchMsg(16227, dic, false);
  }
  /// <summary>
  /// Four sign-in integers are dispatched as a dictionary, in the order shown.
  /// </summary>
  private void netNotifySignTime(ByteArray msg)
  {
    Dictionary<object, object> dic = new Dictionary<object, object>();
    dic.Add("online_time_today", msg.readInt());
    dic.Add("continuous_sign_day", msg.readInt());
    dic.Add("is_sign_ok", msg.readInt());
    dic.Add("is_signed_today", msg.readInt());
    dispatchMsg(16291, dic, false);
  }
  /// <summary>
  /// Writes one model value for a set type. For the main character, mModel is updated and 16225 is
  /// dispatched. For anyone else, a mini ghost is created if missing and updated without a
  /// dispatch.
  /// </summary>
  private void netNotifySetModel(ByteArray msg)
  {
    uint mGhostID = msg.readUnsignedInt(); 
    int mSetType = msg.readInt();  
    int mModel = msg.readInt();  
    if (mMainCharacter.mID == mGhostID)
    {
      mMainCharacter.mModel[mSetType] = mModel;
      dispatchMsg(16225, null, false);
    }
    else
    {
      InterGhost gs = null;
      lock (mMap.mMiniGhosts)
      {
        if (mMap.mMiniGhosts.ContainsKey(mGhostID))
        {
          gs = mMap.mMiniGhosts[mGhostID];
        }
        else
        {
          gs = new InterGhost();
          mMap.mMiniGhosts[mGhostID] = gs;
        }
      }
      if(gs != null)
      {
        gs.mModel[mSetType] = mModel;
      }
    }
  }
  private void netNotifyGUIShowTag(ByteArray msg)
  {
    int param = msg.readInt();
    dispatchMsg(16224, param, false);
  }
  public void netNotifyInpositionReliveLevel(ByteArray msg)
  {
    mInpositionReliveLevel = msg.readInt();
  }
  /// <summary>
  /// Eight strings are stored in fixed order. Swapping any two reads would mix up the stored
  /// values.
  /// </summary>
  private void netNotifyURL(ByteArray msg)
  {
    mRegURL = readString(msg);               
    mLoginURL = readString(msg);             
    mPayURL = readString(msg);               
    mWebhomeURL = readString(msg);           
    mBBSURL = readString(msg);               
    mDownloadURL = readString(msg);          
    mKefuURL = readString(msg);              
    mFangchmURL = readString(msg);          
  }
  /// <summary>
  /// This and the next four handlers each forward one integer result, told apart only by the
  /// dispatch id.
  /// </summary>
  private void netResMergeSteel(ByteArray msg)
  {
    int param = msg.readInt();

    dispatchMsg(14849, param, false);
  }
  private void netResUpgradeEquip(ByteArray msg)
  {
    int param = msg.readInt();

    dispatchMsg(14865, param, false);
  }
  private void netResExchangeUpgrade(ByteArray msg)
  {
    int param = msg.readInt();

    dispatchMsg(14897, param, false);
  }    
  private void netResReRandAdd(ByteArray msg)
  {
    int param = msg.readInt();

    dispatchMsg(14881, param, false);
  }     
  private void netResClean(ByteArray msg)
  {
    int param = msg.readInt();

    dispatchMsg(14945, param, false);
  }
  /// <summary>
  /// type_id, a position and a result code are read in order and only dispatched.
  /// </summary>
  private void netResGemStoneFusion(ByteArray msg)
  {
    Dictionary<object, object> dic = new Dictionary<object, object>();
    dic.Add("type_id", msg.readInt());
    dic.Add("gem_pos", msg.readInt());
    dic.Add("res", msg.readInt());
    dispatchMsg(14867, dic, false);
  }    
  private void netResGemStoneInlay(ByteArray msg)
  {
    Dictionary<object, object> dic = new Dictionary<object, object>();
    dic.Add("type_id", msg.readInt());
    dic.Add("equip_pos", msg.readInt());
    dic.Add("res", msg.readInt());
    dispatchMsg(14869, dic, false);
  }
  /// <summary>
  /// The depot slot value comes before the bag slot value on the wire.
  /// </summary>
  private void netNotifySlotAdd(ByteArray msg)
  {
    mMainCharacter.mDepotSlotAdd = msg.readInt();
    mMainCharacter.mBagSlotAdd = msg.readInt();
    dispatchMsg(16214, null, false);
  }
  private void netNotifyGuildCondition(ByteArray msg)
  {
    mGuildCondition = readString(msg);
  }
  /// <summary>
  /// The map name is followed by four single bytes, read with readByte rather than readInt. The
  /// four options apply only when the name equals the current mMap.mMap_ID. The blocked item list
  /// is cleared and refilled whatever the name, and the dispatch always fires. For example, options
  /// for another map leave the PK flags untouched but still replace mNoitems.
  /// </summary>
  private void netNotifyMapOption(ByteArray msg)
  {
    string mMapName = readString(msg);
    int mProhibitPK = msg.readByte();
    int mAllowPKMode = msg.readByte();
    int mAutoAlive = msg.readByte();
    int mNotmount = msg.readByte();
    if (mMapName == mMap.mMap_ID)
    {
      mMap.mOptionPKProhibit = mProhibitPK;
      mMap.mOptionPKAllow = mAllowPKMode;
      mMap.mOptionAutoAlive = mAutoAlive;
      mMap.mNotmount = mNotmount;
    }
    int count = msg.readInt();
    mMap.mNoitems.Clear();
    for (int i = 0; i < count; i++)
    {
      mMap.mNoitems.Add(msg.readInt());
    }
    dispatchMsg(16212, null, false);
  }
  private void netNotifyWarInfo(ByteArray msg)
  {
    int mState = msg.readInt();
    string mGuildName = readString(msg);
    // Both values are stored before the payload-free dispatch, so listeners read mWarState and
    // mKingGuild.
    mWarState = mState;
    mKingGuild = mGuildName;
    dispatchMsg(16211, null, false);
  }
  private void netNotifySessionClosed(ByteArray msg)
  {
    string aMsg = readString(msg);
    dispatchMsg(16209, aMsg, false);
  }
  private void netNotifyPlayEffect(ByteArray msg)
  {
    Dictionary<object, object> dic = new Dictionary<object, object>();
    dic.Add("srcid", msg.readUnsignedInt());
    dic.Add("skill_type", msg.readInt());
    // The skill name is built from the type just read, so type 12 gives "skill12".
    dic.Add("skill_name", "skill" + dic["skill_type"]);
    dic.Add("paramX", msg.readInt());
    dic.Add("paramY", msg.readInt());
    dic.Add("paramID", msg.readUnsignedInt());
    dic.Add("ownerID", msg.readUnsignedInt());
    dic.Add("resID", msg.readInt());
    dispatchMsg(16199, dic, false);
  }
  private void netNotifyUseSkillEx(ByteArray msg)
  {
    Dictionary<object, object> dic = new Dictionary<object, object>();
    dic.Add("srcid", msg.readUnsignedInt());
    dic.Add("skill_type_id", msg.readInt());
    dic.Add("skill_type_id2", msg.readInt());
    dic.Add("paramX", msg.readInt());
    dic.Add("paramY", msg.readInt());
    // The target id is read unsigned, like the source id, while turnDir is signed.
    dic.Add("tagetID", msg.readUnsignedInt());
    dic.Add("turnDir", msg.readInt());
    dispatchMsg(16336, dic, false);
  }
  /// <summary>
  /// Records a one-way link from the first map to the second, with duplicates ignored. Only
  /// mapName0's list is created or extended, so the reverse link needs its own message.
  /// mMiniMapConn is changed here without a lock.
  /// </summary>
  private void netNotifyMiniMapConn(ByteArray msg)
  {
    string mapName0 = readString(msg);
    string mapName1 = readString(msg);
    if (mMiniMapConn.ContainsKey(mapName0))
    {
      List<string> strs = mMiniMapConn[mapName0];
      if (!strs.Contains(mapName1))
      {
        strs.Add(mapName1);
      }
    }
    else
    {
      List<string> strs = new List<string>();
      strs.Add(mapName1);
      mMiniMapConn.Add(mapName0, strs);
    }
  }
  private void netNotifyCountDown(ByteArray mMsg)
  {
    Dictionary<object, object> dic = new Dictionary<object, object>();
    int delay = mMsg.readInt();
    string msg = readString(mMsg);
    int id = mMsg.readInt();
    dic.Add("delay", delay);
    // UTC ticks count 100-nanosecond steps, so dividing by 10,000,000 gives whole seconds. The
    // result is the moment of receipt, stored beside delay.
    dic.Add("NowTime", DateTime.Now.ToUniversalTime().Ticks / 10000000);
    dic.Add("msg", msg);
    dic.Add("id", id);

    // An entry with the same id is overwritten, so only the latest countdown per id is kept. The
    // stored dictionary is the same object sent to listeners.
    lock (mCountDownTime)
    {
      if (mCountDownTime.ContainsKey(id))
      {
        mCountDownTime[id] = dic;
      }
      else
      {
        mCountDownTime.Add(id, dic);
      }
    }
    dispatchMsg(16197, dic, false);

  }
  /// <summary>
  /// flag, limit time and message are read in that order and only dispatched.
  /// </summary>
  private void netNotifyFBCountDown(ByteArray msg)
  {
    Dictionary<object, object> dic = new Dictionary<object, object>();
    dic.Add("flag", msg.readInt());
    dic.Add("limittime", msg.readInt());
    dic.Add("msg", readString(msg));
    dispatchMsg(16300, dic, false);
  }
  /// <summary>
  /// Reads ten fields for a player. Note that the current NeiGong value comes before its maximum,
  /// the reverse of the HP and MP order. A known ghost is updated and 16196 is dispatched; if it is
  /// the main character, job and gender are also copied onto mMainCharacter. An unknown ghost is
  /// created only when its id differs from the main character's, and without a dispatch.
  /// </summary>
  private void netNotifyPlayerAddInfo(ByteArray msg)
  {
    uint mGhostID = msg.readUnsignedInt(); 
    int mGhostLevel = msg.readInt(); 
    int mGhostJob = msg.readInt(); 
    int mGhostGender = msg.readInt(); 
    int mGhostMaxHp = msg.readInt(); 
    int mGhostHp = msg.readInt(); 
    int mGhostMaxMp = msg.readInt(); 
    int mGhostMp = msg.readInt(); 
    int mGhostNeiGong = msg.readInt(); 
    int mGhostMaxNeiGong = msg.readInt();
    lock (mMap.mGhosts)
    {
      if (mMap.mGhosts.ContainsKey(mGhostID.ToString()))
      {
        InterMsg.InterGhost gs = (InterMsg.InterGhost)mMap.mGhosts[mGhostID.ToString()];
        gs.mLevel = mGhostLevel;
        gs.mGhostJob = mGhostJob;
        gs.mGhostGender = mGhostGender;
        gs.mMaxHp = mGhostMaxHp;
        gs.mHp = mGhostHp;
        gs.mMaxMp = mGhostMaxMp;
        gs.mMp = mGhostMp;
        gs.mMaxNeiGong = mGhostMaxNeiGong;
        gs.mNeiGong = mGhostNeiGong;
        if (gs.mID == mMainCharacter.mID)
        {
          mMainCharacter.mJob = mGhostJob;
          mMainCharacter.mGender = mGhostGender;
        }
        dispatchMsg(16196, mGhostID, false);
      }
      else if (mGhostID != mMainCharacter.mID)
      {
        InterMsg.InterGhost gs = new InterMsg.InterGhost();
        gs.mID = mGhostID;
        gs.mLevel = mGhostLevel;
        gs.mGhostJob = mGhostJob;
        gs.mGhostGender = mGhostGender;
        gs.mMaxHp = mGhostMaxHp;
        gs.mHp = mGhostHp;
        gs.mMaxMp = mGhostMaxMp;
        gs.mMp = mGhostMp;
        gs.mMaxNeiGong = mGhostMaxNeiGong;
        gs.mNeiGong = mGhostNeiGong;
        // The mGhosts lock is still held, so the earlier ContainsKey result holds and Add cannot
        // fail on a duplicate. The id is then taken out of mRemoveGhosts under the nested lock.
        mMap.mGhosts.Add(gs.mID.ToString(), gs);
        lock (mMap.mRemoveGhosts)
        {
          mMap.mRemoveGhosts.Remove(gs.mID.ToString());
        }
      }
    }
  }
}
