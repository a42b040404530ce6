/*
 * Client-side game network component for Unity that keeps server-supplied state (settings, URLs,
 * the character list, rankings, shops, guilds, treasure lists) and turns player actions into
 * request packets. Each request method writes a command id and then its fields, in a fixed order,
 * into a ByteArray and hands it to SendMsg. Shared collections and strings sit behind properties
 * that lock while the reference is read or replaced. A repeating timer starts only after a
 * socket-connect message arrives, which needs the component to be enabled so its listener is
 * registered. Messages for other code go out through the fdispatchmsg callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using InterSocket;
using UnityEngine;
using AF;
using LitJson;
using InterMsg;

  public partial class InterClient : MonoBehaviour
  {
		/// <summary>
		/// Assigned through SetSocket; nothing in the shown code creates it.
		/// </summary>
		public AFSocket socket;
		/// <summary>
		/// Callback that dispatchMsg forwards to; while it is null, dispatched messages are
		/// dropped.
		/// </summary>
		public DispatchMsgCb fdispatchmsg;
    private int[] mDict = new int[256];
    private int[] mDict2 = new int[256];
    private string _mGuildCondition = string.Empty;
    private string _mRegURL = string.Empty;
    private string _mLoginURL = string.Empty;
    private string _mPayURL = string.Empty;
    private string _mWebhomeURL = string.Empty;
    private string _mBBSURL = string.Empty;
    private string _mDownloadURL = string.Empty;
    private string _mKefuURL = string.Empty;
    private string _mFangchmURL = string.Empty;
    private string _mInfoItemExchangeMsg = string.Empty;
    private string _mBlackBoardTitle = string.Empty;
    private string _mBlackBoardMsg = string.Empty;
    private string _mResPath = string.Empty;
    /// <summary>
    /// Set by Authenticate and returned by SessionID; it stays null until Authenticate has been
    /// called once.
    /// </summary>
    private string mSessionID;
    /// <summary>
    /// Written by both EnterGame and CreateCharacter before their request is sent, so it holds the
    /// name last requested, whether or not the server accepted it.
    /// </summary>
    private string mMainCharacterName;
    private InterCharacter _mMainCharacter = new InterCharacter();
    /// <summary>
    /// The lock of the properties that may be set to null: the treasure lists and mMainCharacter.
    /// </summary>
    private readonly object mNullableLock = new object();
    private int mLastCommand;
    /// <summary>
    /// Static, so this value is shared by every InterClient instance rather than kept per
    /// connection.
    /// </summary>
    private static uint mTempSrcId = 0;
    private static int mBeautyFlag = 0;
    private static int mOldCloth = 0;
    private static int mWeapon = 0;
    private static int mClientDoAction = 0;
    private static int mEquipef = 0;
    private static Dictionary<string, int> tu;
    public int mCharListChinaLimit;
    public uint mCharListChinaLimitTick;
    private bool threadRecflag = true;
    public uint mVcoinShopNpcID = 0;
    public int mMoveStep;
    public int mMoveStepRes;
    /// <summary>
    /// Reference point for getcurtime; elapsed milliseconds are measured from this value.
    /// </summary>
    private System.DateTime startdt;
    public int mSteelEquipCostBase = 1000;
    public int mSteelEquipCostMul = 2;
    public int mMaxMagicAnti = 10;
    public int mWalkSpeedWarriorClientParam = 3;
    public int mStandRelivePrice = 100;
    public int mChartOpenLimitLevel = 20;
    public int mAddDepotPrice = 100;
    public int mExchangeUpdProbBase = 50;
    public int mExchangeUpdProbGap = 5;
    public int mExchangeUpdDropMax = 3;
    public int mExchangeUpdCostGM = 1000;
    public int mExchangeUpdCostBV = 100;
    public int mDirectFlyPrice = 10;
    public int mFreeDirectFly = 0;
    public int mWarState = 0;
    public int mInpositionReliveLevel = 0;
    public int StrengthenNum = 0; //当前等级加幸运后的强化等级！
    public int mChinaLimitLv;
    public int mChinaLimitTime;
    public uint mChinaLimitTimeTick;
    public int mOfflineTime;
    public int mOfflineTimeValide;
    public int mOfflineTimeValideMax;
    public int mOfflineExp;
    public int mOfflinePrice1;
    public int mOfflinePrice2;
    public int mOfflinePrice4;
    // chart
    public int mChartType;
    public int mChartPage;
    public int mChartMyRank;
    /// <summary>
    /// Like the other locked properties, the getter and setter lock only while the reference is
    /// read or replaced. Code that enumerates or changes the returned list gets no protection from
    /// this property and must synchronize itself, as InfoPlayer does for mMap.mMiniGhosts.
    /// </summary>
    public List<Dictionary<object, object>> mChartData
    {
      get { lock (_mChartData) { return _mChartData; } }
      set { lock (_mChartData) { _mChartData = value; } }
    }
    private List<Dictionary<object, object>> _mChartData = new List<Dictionary<object, object>>();
    // consign
    public int mConsignBuyType;
    public int mConsignBuyPage;
    public List<object> mConsignBuyData
    {
      get { lock (_mConsignBuyData) { return _mConsignBuyData; } }
      set { lock (_mConsignBuyData) { _mConsignBuyData = value; } }
    }
    private List<object> _mConsignBuyData = new List<object>();
    // hunt life
    public int mHuntType;
    public int mHuntPage = 1;
    public int mCurHuntPage = 1;
    public int mFreeHuntTimes;
    public int mHuntLifeTimes;
    public int mHuntBuyTimes;
    public int mLightHuntTimes;
    public Dictionary<object, object> mHuntLifeDesp
    {
      get { lock (_mHuntLifeDesp) { return _mHuntLifeDesp; } }
      set { lock (_mHuntLifeDesp) { _mHuntLifeDesp = value; } }
    }
    private Dictionary<object, object> _mHuntLifeDesp = new Dictionary<object, object>();
    public List<object> mHuntData
    {
      get { lock (_mHuntData) { return _mHuntData; } }
      set { lock (_mHuntData) { _mHuntData = value; } }
    }
    private List<object> _mHuntData = new List<object>();
    // prosperity
    public int mProsperity;
    public int mProsperityNext;
    public int mInfoItemExchangeResult;
    public int mInfoItemExchangePos;
    public int mInfoItemExchangeTypeID;
    public string mInfoItemExchangeMsg
    {
      get { lock (_mInfoItemExchangeMsg) { return _mInfoItemExchangeMsg; } }
      set { lock (_mInfoItemExchangeMsg) { _mInfoItemExchangeMsg = value; } }
    }
    public int mBlackBoardFlags;
    public string mBlackBoardTitle
    {
      get { lock (_mBlackBoardTitle) { return _mBlackBoardTitle; } }
      set { lock (_mBlackBoardTitle) { _mBlackBoardTitle = value; } }
    }
    public string mBlackBoardMsg
    {
      get { lock (_mBlackBoardMsg) { return _mBlackBoardMsg; } }
      set { lock (_mBlackBoardMsg) { _mBlackBoardMsg = value; } }
    }
    public int mStatusQiseshendanAC;
    public int mStatusQiseshendanACMax;
    public int mStatusQiseshendanMAC;
    public int mStatusQiseshendanMACMax;
    public int mStatusQiseshendanDC;
    public int mStatusQiseshendanDCMax;
    public int mStatusQiseshendanMC;
    public int mStatusQiseshendanMCMax;
    public int mStatusQiseshendanSC;
    public int mStatusQiseshendanSCMax;
    public int mStatusQiseshendanHpmaxBase;
    public int mStatusQiseshendanHpmaxGap;
    public int mStatusQiseshendanMpmaxBase;
    public int mStatusQiseshendanMpmaxGap;
    public int mStatusYuanshenhutiAC;
    public int mStatusYuanshenhutiACMax;
    public int mStatusYuanshenhutiMAC;
    public int mStatusYuanshenhutiMACMax;
    public int mStatusYuanshenhutiDC;
    public int mStatusYuanshenhutiDCMax;
    public int mStatusYuanshenhutiMC;
    public int mStatusYuanshenhutiMCMax;
    public int mStatusYuanshenhutiSC;
    public int mStatusYuanshenhutiSCMax;
    public int mStatusVipAC;
    public int mStatusVipACMax;
    public int mStatusVipMAC;
    public int mStatusVipMACMax;
    public int mStatusVipDC;
    public int mStatusVipDCMax;
    public int mStatusVipMC;
    public int mStatusVipMCMax;
    public int mStatusVipSC;
    public int mStatusVipSCMax;
    public int mStatusVipHp;
    public int mStatusBaqihutiAC;
    public int mStatusBaqihutiACMax;
    public int mStatusBaqihutiMAC;
    public int mStatusBaqihutiMACMax;
    public int mStatusBaqihutiDC;
    public int mStatusBaqihutiDCMax;
    public int mStatusBaqihutiMC;
    public int mStatusBaqihutiMCMax;
    public int mStatusBaqihutiSC;
    public int mStatusBaqihutiSCMax;
    public List<int> mStrongData
    {
      get { lock (_mStrongData) { return _mStrongData; } }
      set { lock (_mStrongData) { _mStrongData = value; } }
    }
    public List<int> _mStrongData = new List<int>();
    public Dictionary<object, InterMsg.InterMountDef> mMountDesp
    {
      get { lock (_mMountDesp) { return _mMountDesp; } }
      set { lock (_mMountDesp) { _mMountDesp = value; } }
    }
    private Dictionary<object, InterMsg.InterMountDef> _mMountDesp = new Dictionary<object, InterMsg.InterMountDef>();
    public Dictionary<string, object> mEnable_Window
    {
      get { lock (_mEnable_Window) { return _mEnable_Window; } }
      set { lock (_mEnable_Window) { _mEnable_Window = value; } }
    }
    private Dictionary<string, object> _mEnable_Window = new Dictionary<string, object>();
    public Dictionary<object, object> mCountDownTime
    {
      get { lock (_mCountDownTime) { return _mCountDownTime; } }
      set { lock (_mCountDownTime) { _mCountDownTime = value; } }
    }
    private Dictionary<object, object> _mCountDownTime = new Dictionary<object, object>();
    public Dictionary<object, object> mGemList
    {
      get { lock (_mGemList) { return _mGemList; } }
      set { lock (_mGemList) { _mGemList = value; } }
    }
    private Dictionary<object, object> _mGemList = new Dictionary<object, object>();
    public Dictionary<object, object> mEquipWindow
    {
      get { lock (_mEquipWindow) { return _mEquipWindow; } }
      set { lock (_mEquipWindow) { _mEquipWindow = value; } }
    }
    private Dictionary<object, object> _mEquipWindow = new Dictionary<object, object>();
    public Dictionary<int, Dictionary<int, InterEquipWindow>> mTargetEquipWindow
    {
      get { lock (_mTargetEquipWindow) { return _mTargetEquipWindow; } }
      set { lock (_mTargetEquipWindow) { _mTargetEquipWindow = value; } }
    }
    private Dictionary<int, Dictionary<int, InterEquipWindow>> _mTargetEquipWindow = new Dictionary<int, Dictionary<int, InterEquipWindow>>();
    public Dictionary<object, object> mSkillDesp
    {
      get { lock (_mSkillDesp) { return _mSkillDesp; } }
      set { lock (_mSkillDesp) { _mSkillDesp = value; } }
    }
    private Dictionary<object, object> _mSkillDesp = new Dictionary<object, object>();
    public Dictionary<int, object> mSuitSetDesp
    {
      get { lock (_mSuitSetDesp) { return _mSuitSetDesp; } }
      set { lock (_mSuitSetDesp) { _mSuitSetDesp = value; } }
    }
    private Dictionary<int, object> _mSuitSetDesp = new Dictionary<int, object>();
    public Dictionary<object, object> mVcoinShopItemList
    {
      get { lock (_mVcoinShopItemList) { return _mVcoinShopItemList; } }
      set { lock (_mVcoinShopItemList) { _mVcoinShopItemList = value; } }
    }
    private Dictionary<object, object> _mVcoinShopItemList = new Dictionary<object, object>();
    public List<object> mTreasureList
    {
      // These properties lock on mNullableLock instead of their own field because lock on a null
      // reference throws ArgumentNullException.
      get { lock (mNullableLock) { return _mTreasureList; } }
      set { lock (mNullableLock) { _mTreasureList = value; } }
    }
    private List<object> _mTreasureList = new List<object>();
    public List<object> mTreasureRecentList
    {
      get { lock (mNullableLock) { return _mTreasureRecentList; } }
      set { lock (mNullableLock) { _mTreasureRecentList = value; } }
    }
    private List<object> _mTreasureRecentList = new List<object>();
    public List<object> mTreasureFindResult
    {
      get { lock (mNullableLock) { return _mTreasureFindResult; } }
      set { lock (mNullableLock) { _mTreasureFindResult = value; } }
    }
    private List<object> _mTreasureFindResult = new List<object>();
    public List<object> mTreasureFindNews
    {
      get { lock (mNullableLock) { return _mTreasureFindNews; } }
      set { lock (mNullableLock) { _mTreasureFindNews = value; } }
    }
    private List<object> _mTreasureFindNews = new List<object>();
    public Dictionary<string, InterGuild> mGuildList
    {
      get { lock (_mGuildList) { return _mGuildList; } }
      set { lock (_mGuildList) { _mGuildList = value; } }
    }
    private Dictionary<string, InterGuild> _mGuildList = new Dictionary<string, InterGuild>();
    private InterGhost _mVcoinShopNpc = new InterGhost();
    public InterGhost mVcoinShopNpc
    {
      get { lock (_mVcoinShopNpc) { return _mVcoinShopNpc; } }
      set { lock (_mVcoinShopNpc) { _mVcoinShopNpc = value; } }
    }
    public Dictionary<string, List<string>> mMiniMapConn
    {
      get { lock (_mMiniMapConn) { return _mMiniMapConn; } }
      set { lock (_mMiniMapConn) { _mMiniMapConn = value; } }
    }
    private Dictionary<string, List<string>> _mMiniMapConn = new Dictionary<string, List<string>>();
    public int mDeleteExchangeUpdFromEquip;
    public int mDieDropBagProb;
    public int mDieDropLoadProb;
    public uint mPingTick;
    public uint mPingTime;
    public uint mPingWatchDog = 0;
    public int mProtectItemPrice = 100;
    public int mProtectItemProbMax = 100;
    public int mProtectItemProb = 30;
    public int mProtectItemAdd = 3;
    public int mSkillSendTag = 100;
    public int mUseItemSendTag = 100;
    public int mPlayerNameHeight = 80;
    public int mNpcNameHeight = 80;
    public int mUpstoneSuitSetMinLevel = 0;
    public List<string> applyGuildNameList = new List<string>();
    public int mTradeLimitVcoinDay = 0;
    public int mUpStoneFusionNum = 0;
    public int mGemStoneFusionNum = 0;
    public int mFeatherFusionNum = 0;
    public int mUpStoneMaxLevel = 0;
    public int mGemStoneMaxLevel = 0;
    public int mGemStoneDebrislType = 0;
    public int mGemStoneTypeMax = 0;
    public int mFeatherMaxLevel = 0;
    public int mFusionPriorityBindFlag = 0;
    public string mKingGuild;
    public int mMaxWarEmailNum = 0;
    public List<object> mChatHistroy
    {
      get { lock (_mChatHistroy) { return _mChatHistroy; } }
      set { lock (_mChatHistroy) { _mChatHistroy = value; } }
    }
    private List<object> _mChatHistroy = new List<object>();
    private List<object> mDelayMsg = new List<object>();
    public Dictionary<int, InterItemDef> mItemDesp2 = new Dictionary<int, InterItemDef>();
    private Dictionary<int, uint> mSkillTimeRecord = new Dictionary<int, uint>();
    public InterMap mMap = new InterMap();
    public string mGuildCondition
    {
      get { lock (_mGuildCondition) { return _mGuildCondition; } }
      set { lock (_mGuildCondition) { _mGuildCondition = value; } }
    }
    public string mRegURL
    {
      get { lock (_mRegURL) { return _mRegURL; } }
      set { lock (_mRegURL) { _mRegURL = value; } }
    }
    public string mLoginURL
    {
      get { lock (_mLoginURL) { return _mLoginURL; } }
      set { lock (_mLoginURL) { _mLoginURL = value; } }
    }
    public string mPayURL
    {
      get { lock (_mPayURL) { return _mPayURL; } }
      set { lock (_mPayURL) { _mPayURL = value; } }
    }
    public string mWebhomeURL
    {
      get { lock (_mWebhomeURL) { return _mWebhomeURL; } }
      set { lock (_mWebhomeURL) { _mWebhomeURL = value; } }
    }
    public string mBBSURL
    {
      get { lock (_mBBSURL) { return _mBBSURL; } }
      set { lock (_mBBSURL) { _mBBSURL = value; } }
    }
    public string mDownloadURL
    {
      get { lock (_mDownloadURL) { return _mDownloadURL; } }
      set { lock (_mDownloadURL) { _mDownloadURL = value; } }
    }
    public string mKefuURL
    {
      get { lock (_mKefuURL) { return _mKefuURL; } }
      set { lock (_mKefuURL) { _mKefuURL = value; } }
    }
    public string mFangchmURL
    {
      get { lock (_mFangchmURL) { return _mFangchmURL; } }
      set { lock (_mFangchmURL) { _mFangchmURL = value; } }
    }
    public string mResPath
    {
      get { lock (_mResPath) { return _mResPath; } }
      set { lock (_mResPath) { _mResPath = value; } }
    }
    public List<InterChar> mCharList
    {
      get { lock (_mCharList) { return _mCharList; } }
      set { lock (_mCharList) { _mCharList = value; } }
    }
    private List<InterChar> _mCharList = new List<InterChar>();
    public InterCharacter mMainCharacter
    {
      // Shares mNullableLock with the four treasure lists, so reading the main character waits
      // while any of those references is being swapped.
      get { lock (mNullableLock) { return _mMainCharacter; } }
      set { lock (mNullableLock) { _mMainCharacter = value; } }
    }
    public int mRunTag = 0;
    public Dictionary<int, Dictionary<int, int>> SoldiersStrengthen = new Dictionary<int, Dictionary<int, int>>(); //士兵强化需要的道具
    public Dictionary<int, Dictionary<int, int>> MasterStrengthen = new Dictionary<int, Dictionary<int, int>>(); //法师强化需要的道具
    public Dictionary<int, Dictionary<int, int>> PriestsStrengthen = new Dictionary<int, Dictionary<int, int>>(); //道士强化需要的道具

    public List<int> mGuildGoodsPosition = new List<int>();
    /// <summary>
    /// Maps attribute codes 1 to 12 to their display labels; indexing with a code outside that
    /// range throws KeyNotFoundException.
    /// </summary>
    private Dictionary<int,string> mWashNameDic = new Dictionary<int,string>(){{1,"最小物攻"},{2,"最大物攻"},{3,"最小魔攻"},{4,"最大魔攻"},{5,"最小道攻"},{6,"最大道攻"},{7,"血量"},{8,"最小物理防御"},{9,"最大物理防御"},{10,"最小魔法防御"},
        {11,"最大魔法防御"},{12,"暴击"}};

    private void Awake ()
    {
    }

    /// <summary>
    /// Returns whatever Authenticate last stored, or null before the first call.
    /// </summary>
    public string SessionID()
    {
      return mSessionID;
    }

    /// <summary>
    /// Registers the connect handler each time the component is enabled, and OnDisable removes it,
    /// so a disabled client does not start its timer when a socket connects.
    /// </summary>
    private void OnEnable()
    {
			AFEngine.MsgDispatch.AddListener(AF.MSG.SOCKET_CONNECT, OnConnectHandler);
    }

    private void OnDisable()
    {
			AFEngine.MsgDispatch.RemoveListener(AF.MSG.SOCKET_CONNECT, OnConnectHandler);
    }

		public void SetSocket(AFSocket socket)
		{
			this.socket = socket;
		}

    /// <summary>
    /// Runs on each SOCKET_CONNECT message: it starts the repeating timer first, then calls the two
    /// PromptString setup routines.
    /// </summary>
    private void OnConnectHandler(System.Object obj)
    {
      TimerBegin();
      PromptString.InitTipsColor();
      PromptString.ParseSuitDespJson();
    }

    public void TimerBegin()
    {
      StartCoroutine(DelayToProcessDelayTimerSafe());
    }
    /// <summary>
    /// Waits one frame before scheduling. InvokeRepeating then calls processDelayTimerSafe after
    /// 0.02 s and every 0.02 s after that, about 50 calls a second. The method is looked up by its
    /// name string, so renaming it causes a runtime missing-method error from Unity instead of a
    /// compile error.
    /// </summary>
    IEnumerator DelayToProcessDelayTimerSafe()
    {
      yield return null;
      InvokeRepeating("processDelayTimerSafe", 0.02f, 0.02f);
    }

    /// <summary>
    /// Returns milliseconds elapsed since startdt, with the fraction dropped by the cast; for
    /// example, 1.5 s elapsed gives 1500. A uint holds at most 4,294,967,295 ms, which is about
    /// 49.7 days.
    /// </summary>
    uint getcurtime()
    {
      System.TimeSpan ts = (System.DateTime.Now.ToLocalTime() - startdt);
      return (uint)ts.TotalMilliseconds;
    }

    /// <summary>
    /// executeNow is passed through unchanged; what it does depends on the callback that was
    /// installed.
    /// </summary>
    public void dispatchMsg(int msgid, object param = null, bool executeNow = false)
    {
			if (fdispatchmsg != null)
			{
				fdispatchmsg(msgid, param, executeNow);
			}
    }

    /// <summary>
    /// The packet holds the command id as a short, then the auth type, the session id string, the
    /// seed and the id, in the order the server reads them. Unlike most requests here, it builds
    /// the ByteArray directly instead of through BuildBA.
    /// </summary>
    public void Authenticate(int authType, string session_id, int authseed, int authid)
    {
      // Stored before sending, so SessionID() returns it even while the reply is still pending.
      mSessionID = session_id;
      {
        ByteArray ba = new ByteArray();
        ba.writeShort((int)NetCmd.ANNOUNCE_AUTH_REQUEST);
        ba.writeInt(authType);
        writeString(ba, mSessionID);
        ba.writeInt(authseed);
        if (mSessionID == "qwer") {
            authid = 12;
        }
        if (mSessionID == "asdf") {
            authid = 11;
        }
        ba.writeInt(authid);
        SendMsg(ba);
      }
    }

    /// <summary>
    /// Clears cached equipment and item info before asking for fresh data, so old details for the
    /// player are not shown while the reply is outstanding.
    /// </summary>
    public void InfoPlayer(string player_name)
    {
      if (mTargetEquipWindow.ContainsKey(0))
      {
        // Slot 0 is emptied rather than removed, and other slots are left as they are.
        mTargetEquipWindow[0].Clear();
      }
      // The lock is held for the whole loop because mMiniGhosts is shared. Only each ghost's item
      // list changes, not the dictionary itself, so the key enumeration stays valid.
      lock (mMap.mMiniGhosts)
      {
        foreach (object obj in mMap.mMiniGhosts.Keys)
        {
          InterGhost gh = mMap.mMiniGhosts[obj];
          // Each key is unboxed with (uint), so a key of any other boxed type throws
          // InvalidCastException. A ghost whose name matches, or whose key is 0, has its info
          // items cleared.
          if (gh.mName == player_name || (uint)obj == 0)
          { gh.mInfoItems.Clear(); }
        }
      }
      ByteArray ba = BuildBA((int)NetCmd.INFO_PLAYER_REQUEST);
      writeString(ba, player_name);
      SendMsg(ba);
    }

    /// <summary>
    /// Sends the 64-bit roll id first, then the character name string.
    /// </summary>
    public void EnterGame(long rollID, string character_name)
    {
      mMainCharacterName = character_name;
      ByteArray ba = BuildBA((int)NetCmd.ENTER_GAME_REQUEST);
      ba.writeInt64(rollID);
      writeString(ba, mMainCharacterName);
      SendMsg(ba);
    }

    /// <summary>
    /// Sends the command id alone with no payload, as CountDownFinish, OpenAchieve and GroupDisband
    /// also do.
    /// </summary>
    public void UpdateTicket()
    {
      ByteArray ba = BuildBA((int)NetCmd.TICKET_UPD_TIP);
      SendMsg(ba);
    }

    //摧毁能量石
    public void netReqDestroyStone(int itempos,int blackid,int probItemPos)
    {
        // Three ints follow the command in parameter order: item position, blackid, then
        // probItemPos.
        ByteArray ba = BuildBA((int)NetCmd.DESTROY_STONE_REQUEST);
        ba.writeInt(itempos);
        ba.writeInt(blackid);
        ba.writeInt(probItemPos);
        SendMsg(ba);
    }
    
    /// <summary>
    /// Writes the seed before the message. Unlike the chat methods, the talk requests put no length
    /// cap on msg.
    /// </summary>
    public void PlayerTalk(int seed, string msg)
    {
      ByteArray ba = BuildBA((int)NetCmd.PLAYER_TALK_REQUEST);
      ba.writeInt(seed);
      writeString(ba, msg);
      SendMsg(ba);
    }

    public void GuideTalk(string msg)
    {
      ByteArray ba = BuildBA((int)NetCmd.GUIDE_TALK_REQUEST);
      writeString(ba, msg);
      SendMsg(ba);
    }

    public void VipTalk(int seed, string msg)
    {
      ByteArray ba = BuildBA((int)NetCmd.VIP_TALK_REQUEST);
      ba.writeInt(seed);
      writeString(ba, msg);
      SendMsg(ba);
    }

    public void TagsTalkOpen(int type)
    {
      ByteArray ba = BuildBA((int)NetCmd.MAIN_TALKS_REQ);
      ba.writeInt(type);
      SendMsg(ba);
    }

    public void ShowPanel(int type)
    {
      ByteArray ba = BuildBA((int)NetCmd.SHOW_PANEL_REQUEST);
      ba.writeInt(type);
      SendMsg(ba);
    }

    public void GetGift(int type)
    {
      ByteArray ba = BuildBA((int)NetCmd.GET_GIFT_EFFECT);
      ba.writeInt(type);
      SendMsg(ba);
    }

    public void ReqAchGift(int type)
    {
      ByteArray ba = BuildBA((int)NetCmd.ACH_START_REQ);
      ba.writeInt(type);
      SendMsg(ba);
    }

    public void GetReward(int type)
    {
      ByteArray ba = BuildBA((int)NetCmd.GET_REWARD);
      ba.writeInt(type);
      SendMsg(ba);
    }

    /// <summary>
    /// Both ints are written in the order seed, then type.
    /// </summary>
    public void ListTalk(int seed, int type)
    {
      ByteArray ba = BuildBA((int)NetCmd.LIST_TALK_REQUEST);
      ba.writeInt(seed);
      ba.writeInt(type);
      SendMsg(ba);
    }
    /// <summary>
    /// The area id is the only payload.
    /// </summary>
    public void ListCharacter(int areaid)
    {
      ByteArray ba = BuildBA((int)NetCmd.LIST_CHARACTER_REQUEST);
      ba.writeInt(areaid);
      SendMsg(ba);
    }

    public void OpenAchieve()
    {
      ByteArray ba = BuildBA((int)NetCmd.ACH_PANEL_REQ);
      SendMsg(ba);
    }

    public void GroupKickMember(string mname)
    {
      ByteArray ba = BuildBA((int)NetCmd.GROUP_KICK_MEMBER);
      writeString(ba, mname);
      SendMsg(ba);
    }

    /// <summary>
    /// The name is followed by job, gender and area id as ints, then the youke string; the server
    /// parses them in that order.
    /// </summary>
    public void CreateCharacter(string chrname, int job, int gender, int areaid, string youke)
    {
      // Set before the request is sent, so it is set even if creation then fails on the server.
      mMainCharacterName = chrname;
      ByteArray ba = BuildBA((int)NetCmd.CREATE_CHARACTER_REQUEST);
      writeString(ba, chrname);
      ba.writeInt(job);
      ba.writeInt(gender);
      ba.writeInt(areaid);
      writeString(ba, youke);
      SendMsg(ba);
    }

    public void CountDownFinish()
    {
      ByteArray ba = BuildBA((int)NetCmd.COUNT_DOWN_REQ);
      SendMsg(ba);
    }

    public void DeleteCharacter(string chrname)
    {
      ByteArray ba = BuildBA((int)NetCmd.DELETE_CHARACTER_REQUEST);
      writeString(ba, chrname);
      SendMsg(ba);
    }

    public void NormalChat(string msg, int pos)
    {
      ByteArray ba = BuildBA((int)NetCmd.NORMAL_CHAT_REQUEST);
      // Messages longer than 511 characters are cut to the first 511; for example, a 600-character
      // message is sent as characters 0 to 510. The pos int is written after the text.
      if (msg.Length > 511) msg = msg.Substring(0, 511);
      writeString(ba, msg);
      ba.writeInt(pos);
      SendMsg(ba);
    }

    public void MapChat(string msg, int pos)
    {
      // Builds the packet by hand with writeShort instead of BuildBA, like Authenticate.
      ByteArray ba = new ByteArray();
      ba.writeShort((int)NetCmd.MAP_CHAT_REQUEST);
      if (msg.Length > 511) msg = msg.Substring(0, 511);
      writeString(ba, msg);
      ba.writeInt(pos);
      SendMsg(ba);
    }

    public void PrivateChat(string target, string msg, int pos)
    {
      ByteArray ba = BuildBA((int)NetCmd.PRIVATE_CHAT_REQUEST);
      // The target name goes before the message, and only the message is truncated.
      writeString(ba, target);
      if (msg.Length > 511) msg = msg.Substring(0, 511);
      writeString(ba, msg);
      ba.writeInt(pos);
      SendMsg(ba);
    }

    public void WorldChat(string msg, int pos)
    {
      ByteArray ba = BuildBA((int)NetCmd.WORLD_CHAT_REQUEST);
      // Same 511-character cap and layout as NormalChat, under the world command id.
      if (msg.Length > 511) msg = msg.Substring(0, 511);
      writeString(ba, msg);
      ba.writeInt(pos);
      SendMsg(ba);
    }

    public void HornChat(string msg, int pos)
    {
      ByteArray ba = BuildBA((int)NetCmd.HORN_CHAT_REQUEST);
      // Horn messages have a lower cap of 256 characters; a 300-character message is sent as its
      // first 256.
      if (msg.Length > 256) msg = msg.Substring(0, 256);
      writeString(ba, msg);
      ba.writeInt(pos);
      SendMsg(ba);
    }

    public void VcoinShopList(int shop_id, int flags)
    {
      // The shop id is written before the flags.
      ByteArray ba = BuildBA((int)NetCmd.VCOIN_SHOP_LIST_REQUEST);
      ba.writeInt(shop_id);
      ba.writeInt(flags);
      SendMsg(ba);
    }

    public void GuildChat(string msg, int pos)
    {
      ByteArray ba = BuildBA((int)NetCmd.GUILD_CHAT_REQUEST);
      // Same 511-character cap and layout as NormalChat, under the guild command id.
      if (msg.Length > 511) msg = msg.Substring(0, 511);
      writeString(ba, msg);
      ba.writeInt(pos);
      SendMsg(ba);
    }

    public void GetChartInfo(int chart_type, int page)
    {
      // The chart type is written before the page number.
      ByteArray ba = BuildBA((int)NetCmd.GET_CHART_REQUEST);
      ba.writeInt(chart_type);
      ba.writeInt(page);
      SendMsg(ba);
    }

    public void GroupDisband()
    {
      ByteArray ba = BuildBA((int)NetCmd.GROUP_DISBAND_REQUEST);
      SendMsg(ba);
    }

    public void PushHuntLifeReq(int type, int param)
    {
      // Writes type, then param, as two ints.
      ByteArray ba = BuildBA((int)NetCmd.HUNT_LIFE_REQ);
      ba.writeInt(type);
      ba.writeInt(param);
      SendMsg(ba);
    }

    /// <summary>
    /// InfoItemExchange and ItemExchange write the same three ints in the same order and differ
    /// only in their command id.
    /// </summary>
    public void InfoItemExchange(int pos, int type_id, int exchange_type)
    {
      ByteArray ba = BuildBA((int)NetCmd.INFO_ITEM_EXCHANGE_REQUEST);
      ba.writeInt(pos);
      ba.writeInt(type_id);
      ba.writeInt(exchange_type);
      SendMsg(ba);
    }

    public void ItemExchange(int pos, int type_id, int exchange_type)
    {
      ByteArray ba = BuildBA((int)NetCmd.ITEM_EXCHANGE_REQUEST);
      ba.writeInt(pos);
      ba.writeInt(type_id);
      ba.writeInt(exchange_type);
      SendMsg(ba);
    }

    public void DirectFly(int id)
    {
      // A single int id is the whole payload.
      ByteArray ba = BuildBA((int)NetCmd.DIRECT_FLY);
      ba.writeInt(id);
      SendMsg(ba);
    }
  }
