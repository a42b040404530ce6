/*
 * Drives the buy tab of a market panel. It requests listing pages from the server through
 * Global.SendLuaMsg, stores them in a dictionary keyed by load position, and feeds them to a pool
 * of six recycled row objects managed by a UIWrapContent. Init builds the rows and asks for the
 * level-type list (105) and the help text (106). The level-type reply (talk 6) fills the level
 * menu and only then allows page requests (100); scrolling near the end of the loaded data asks
 * for more. Any filter change goes through RecoverStart, and a purchase passes a confirm dialog, a
 * local coin check, request 104 and a success reply (talk 5) that removes the row.
 */
using UnityEngine;
using System.Collections;
using AFEngine;
using System.Collections.Generic;
using System.IO;
using System;

public class AuctionHousePanel_Buy : CustomBehavior
{
    /// <summary>
    /// System name sent with every outgoing message.
    /// </summary>
    private static string SYTEM = "Market";
    public UIWrapContent wrapcontent;
    public GameObject Btn_info;//购买说明
    private UISprite Btn_infoSprite;
    public GameObject Btn_GouPartent;
    /// <summary>
    /// When true, page requests send nCareJob = 1; the checkbox holding it is visible only in
    /// category 1.
    /// </summary>
    private bool GouShow = false;
    public GameObject Gou;//选勾
    public UIInput SerachNameInput;
    public GameObject Loading;
    private string HelpInfoStr;
    #region BtnClassfication
    public UIButton[] BtnSprites;
    #endregion

    public AuctionHousePanel_BuyConfirmWindowPanel ConfirmWindowPanel;
    /// <summary>
    /// Category index 0 to 4, in the same order as BtnSprites; it is sent as nPageType and compared
    /// against each reply.
    /// </summary>
    private int CurSelectType = 0;
    private string CurSerachName = string.Empty;
    /// <summary>
    /// Next page to request: set to the reply's page + 1 after each accepted reply, and back to 0
    /// by RecoverStart.
    /// </summary>
    private int CurPage = 0;
    /// <summary>
    /// Throttles page requests: cleared on send and set again 0.2 s later by SendMessageCDFinish,
    /// or at once by RecoverStart.
    /// </summary>
    private bool CanSendMessage = true;
    private int CurLevelType = 0;

    /// <summary>
    /// Set once a reply is empty or shorter than a full page; from then on the scroll bound is
    /// pinned to the loaded count.
    /// </summary>
    private bool ISMaxCount = false;
    /// <summary>
    /// Page number of the last request; replies for any other page are dropped in MsgRecive.
    /// </summary>
    private int SendPagetemp;
    /// <summary>
    /// Listing shown in the open confirm dialog; BuyResult reads its price and market id.
    /// </summary>
    private MarketMsg.sMarketInfo CurBuyItemDatatemp;

    private bool ISShowSelfWork = false;
    private GameObject CurSelectGameobject;//当前选中的控件

    #region Menu
    List<ComposeTypeORLevel> Types = new List<ComposeTypeORLevel>();
    public TweenPosition TypeMenu_TP;
    public UILabel TypeLabel;
    public GameObject TypeORLevelItemprefab;
    public Transform TypePartent;
    public UISprite TypeBG;
    bool TypesISShow = true;
    private int MenuBGHight = 223;

    UIScrollView TypeScrollview;//菜单类型的滚动
    public GameObject TypeMask;//遮挡点击
    private string CurTypeSelect = string.Empty;
    bool TypeMenuShowFrist = true;
    public UIScrollView scrollview;
    struct ComposeTypeORLevel
    {
        public GameObject All;
        public UILabel TitleLabel;
    }
    #endregion

    #region level
    /// <summary>
    /// Maps each level-type display text, which is also the menu label, to the nType sent as
    /// nLevelType.
    /// </summary>
    private Dictionary<string, int> LevelTypeData = new Dictionary<string, int>();
    private string[] TypeNams;
    /// <summary>
    /// Page requests are refused until the level-type reply has set CurLevelType.
    /// </summary>
    private bool ISLevelInitFinish = false;
    #endregion

    #region ItemOrEq
    public GameObject ItemPrefab;
    public Transform ItemPrefabPartent;
    /// <summary>
    /// Size of the row pool; with fewer loaded entries than this, only that many rows are shown.
    /// </summary>
    private int ItemPrefabMax = 6;
    /// <summary>
    /// Loaded listings keyed 0, 1, 2… in load order; keys stay contiguous because replies append at
    /// Count and a removal shifts later keys down by one.
    /// </summary>
    Dictionary<int, MarketMsg.sMarketInfo> ItemDatastemp = new Dictionary<int, MarketMsg.sMarketInfo>();
    Dictionary<GameObject, AuctionHousePanel_ItemStruct> ItemPrefabstemp = new Dictionary<GameObject, AuctionHousePanel_ItemStruct>();
    /// <summary>
    /// If a row scrolls into view with fewer than 20 loaded entries after it, another page is
    /// requested; a reply that added fewer than CountMaxAdd (40) entries chains the next request at
    /// once.
    /// </summary>
    private int CountStartAdd = 20;
    private int CountMaxAdd = 40;

    #endregion

    #region Touch 
    private int CurMoveIndex = 0;
    #endregion

    /// <summary>
    /// Data index of the selected row; -10000000 is the reset value written by RecoverStart and
    /// after a removal.
    /// </summary>
    private int CurSelectItemindex = -10000000;

    /// <summary>
    /// The listener lives only while the panel is enabled; the checkbox is synced with GouShow on
    /// each enable.
    /// </summary>
    void OnEnable()
    {
        MsgDispatch.AddListener(Msg.RECEIVE_COMMUNSERVICE_REQUEST, MsgRecive);
        Gou.SetActive(GouShow);
    }

    void OnDisable()
    {
        MsgDispatch.RemoveListener(Msg.RECEIVE_COMMUNSERVICE_REQUEST, MsgRecive);
    }

    private void SendMessageCDFinish()
    {
        CanSendMessage = true;
    }

    /// <summary>
    /// //SYTEM
    ///100   获取信息  char   MarketMsg.Msg_C2S_Market_Notify_Main
    ///104   购买状态  char   MarketMsg.Msg_C2S_Market_Notify_Buy
    ///105    
    ///106    
    ///消息码内容描述
    ///1    获取信息    MarketMsg.Msg_S2C_Market_Answer_Main
    ///5     局部刷新      MarketMsg.Msg_S2C_Market_Buy_Result
    ///6     类型信息      MarketMsg.Msg_S2C_Market_Answer_Extra_Info
    ///7      帮助         MarketMsg.Msg_S2C_Market_Answer_Tips
    /// </summary>
    /// <param name="type"></param>
    /// <param name="strMarketID"></param>
    private void NetMessageSend(int type, string strMarketID = "")
    {

        // Only request 100 is gated, by both the throttle and the level-type init; 104, 105 and
        // 106 are sent unconditionally.
        switch (type)
        {
            case 100:
                if (!CanSendMessage)
                {
                    return;
                }
                if (!ISLevelInitFinish)//等待等级类型返回之后在进行
                {
                    return;
                }
                // The throttle closes before sending, so any further page requests in the next 0.2
                // s are dropped rather than queued.
                CanSendMessage = false;
                MarketMsg.Msg_C2S_Market_Notify_Main temp = new MarketMsg.Msg_C2S_Market_Notify_Main();
                temp.nLevelType = CurLevelType;
                temp.nPage = CurPage;
                temp.nPageType = this.CurSelectType;
                temp.strSearch = CurSerachName;
                temp.nCareJob = GouShow ? 1 : 0;
                // The page is recorded so MsgRecive can discard replies to earlier requests.
                SendPagetemp = CurPage;
                Global.SendLuaMsg(SYTEM, type, temp);
                Invoke("SendMessageCDFinish", 0.2f);
                break;
            case 104:
                MarketMsg.Msg_C2S_Market_Notify_Buy temp1 = new MarketMsg.Msg_C2S_Market_Notify_Buy();
                temp1.strMarketID = strMarketID;
                Global.SendLuaMsg(SYTEM, type, temp1);
                break;
            case 105:
                MarketMsg.Msg_C2S_Market_Notify_Main temp2 = new MarketMsg.Msg_C2S_Market_Notify_Main();
                Global.SendLuaMsg(SYTEM, type, temp2);
                break;
            case 106:
                MarketMsg.Msg_C2S_Market_Notify_Tips temp3 = new MarketMsg.Msg_C2S_Market_Notify_Tips();
                // Type 1 matches the only tips type that case 7 of MsgRecive stores.
                temp3.nType = 1;
                Global.SendLuaMsg(SYTEM, type, temp3);
                break;
        }
    }

    #region OnNetMessageRevice
    private void MsgRecive(object param)
    {
        Dictionary<object, object> t_dict = (Dictionary<object, object>)param;
        int t_windowID = (int)t_dict["windowid"];
        int t_talkID = (int)t_dict["talkid"];
        Stream t_stream = (Stream)t_dict["msg"];
        // The window id is checked before the try block, so messages for other windows never reach
        // deserialization.
        if (t_windowID != 10046)//拍卖行所发来的消息才处理
        {
            return;
        }
        // An exception while parsing or processing is logged by message only; whatever state was
        // changed before it stays changed.
        try
        {
            switch (t_talkID)
            {
                case 1:
                    // A null page stream is treated as the end of the data: the list is marked
                    // full and sized to what is already loaded.
                    if (t_stream == null)
                    {
                        ISMaxCount = true;
                        if (ISMaxCount && ItemDatastemp.Count < ItemPrefabMax)
                        {
                            wrapcontent.ShowItemWithNum(ItemDatastemp.Count);
                        }
                        Loading.SetActive(false);
                        // The wrap content runs indices downward from 0, so with 12 entries
                        // minIndex becomes -11 and realIndex 0…-11 maps through Abs to data keys
                        // 0…11.
                        wrapcontent.minIndex = -ItemDatastemp.Count + 1;
                        return;
                    }
                    MarketMsg.Msg_S2C_Market_Answer_Main Data = Global.ProtoDeserialize<MarketMsg.Msg_S2C_Market_Answer_Main>(t_stream);
                    #region Process
                    // Accepts only replies matching the last requested page, search text and
                    // category; replies from before a filter change are ignored.
                    if (SendPagetemp == Data.nPage && Data.strSearch == CurSerachName && Data.nPageType == CurSelectType)
                    {
                        // New entries are appended after the existing ones: with 12 loaded and 10
                        // received, keys 12 to 21 are added.
                        int temp1 = ItemDatastemp.Count;
                        for (int i = 0; i < Data.marketList.Count; i++)
                        {
                            ItemDatastemp.Add(temp1 + i, Data.marketList[i]);
                        }
                        // A reply with fewer entries than the server's page size (nPrePageCount)
                        // is taken as the last page.
                        if (Data.marketList.Count != Data.nPrePageCount)
                        {
                            ISMaxCount = true;
                        }
                        CurPage = Data.nPage + 1;
                        if (ISMaxCount)
                        {
                            if (ItemDatastemp.Count < ItemPrefabMax)
                            {
                                wrapcontent.ShowItemWithNum(ItemDatastemp.Count);
                            }
                            wrapcontent.minIndex = -ItemDatastemp.Count + 1;
                        }
                        else if (ItemDatastemp.Count - temp1 < CountMaxAdd)//防止一行也放不下时错误
                        {
                            // This chained request is dropped if the 0.2 s throttle has not yet
                            // reopened.
                            NetMessageSend(100, string.Empty);
                        }
                        // Only the first page sizes and lays out the rows; later pages reach the
                        // screen through scrolling callbacks.
                        if (CurPage == 1)
                        {
                            ItemInit();
                        }
                        Loading.SetActive(false);
                    }
                    #endregion
                    break;
                case 5:
                    if (t_stream == null)
                    {
                        return;
                    }
                    MarketMsg.Msg_S2C_Market_Buy_Result Dataresult = Global.ProtoDeserialize<MarketMsg.Msg_S2C_Market_Buy_Result>(t_stream);
                    // A failed purchase leaves the list unchanged; BuyResult has already cleared
                    // the selection mark.
                    if (Dataresult.bSuccess)
                    {
                        ShopRemoveSucess();
                    }
                    break;
                case 6:
                    if (t_stream == null)
                    {
                        return;
                    }
                    MarketMsg.Msg_S2C_Market_Answer_Extra_Info DataLevel = Global.ProtoDeserialize<MarketMsg.Msg_S2C_Market_Answer_Extra_Info>(t_stream);
                    #region Process
                    // A repeated text makes Add throw; the catch logs it and the rest of this
                    // case, including the first page request, is skipped.
                    for (int i = 0; i < DataLevel.lvList.Count; i++)
                    {
                        LevelTypeData.Add(DataLevel.lvList[i].strContent, DataLevel.lvList[i].nType);
                    }
                    // Menu order follows the dictionary's key enumeration.
                    TypeNams = new string[LevelTypeData.Keys.Count];
                    int j = 0;
                    foreach (string str in LevelTypeData.Keys)
                    {
                        TypeNams[j] = str;
                        j++;
                    }
                    StartCoroutine(CreateTypeItem());
                    // The first entry of lvList becomes the default level type; an empty list
                    // throws here and is caught below.
                    CurTypeSelect = DataLevel.lvList[0].strContent;
                    TypeLabel.text = CurTypeSelect;
                    CurLevelType = LevelTypeData[CurTypeSelect];
                    ISLevelInitFinish = true;
                    // The first listing request of the panel is sent here, once the level type is
                    // known.
                    NetMessageSend(100, string.Empty);
                    #endregion
                    break;
                case 7:
                    if (t_stream == null)
                    {
                        return;
                    }
                    MarketMsg.Msg_S2C_Market_Answer_Tips tips = Global.ProtoDeserialize<MarketMsg.Msg_S2C_Market_Answer_Tips>(t_stream);
                    if (tips.nType == 1)
                    {
                        HelpInfoStr = tips.strTips;
                    }
                    break;
            }

        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }
    #endregion

    #region CreateItem
    /// <summary>
    /// Rows are created over several frames by CreateItem, while the level-type and help requests
    /// go out at once; no page is requested until talk 6 arrives.
    /// </summary>
    public override void Init(object param)
    {
        #region CreateItemaa  
        if (wrapcontent != null)
        {
            // The wrap content calls back here whenever a row is moved to a new index.
            wrapcontent.onInitializeItem = CurMoveItemIndexUpdate;
        }
        UIEventListener.Get(Btn_info).onPress += Btn_InfoPress;

        Loading.SetActive(true);
        StartCoroutine(CreateItem());
        TypeMenu_TP.duration = 0.1f;
        Btn_infoSprite = Btn_info.GetComponent<UISprite>();

        #endregion
        BtnStatesUpdate();
        NetMessageSend(105, string.Empty);
        NetMessageSend(106, string.Empty);
    }

    /// <summary>
    /// Shows min(loaded count, pool size) rows, e.g. 4 entries with 6 rows shows 4, then forces a
    /// relayout.
    /// </summary>
    public void ItemInit()
    {
        if (ItemDatastemp.Count < ItemPrefabstemp.Count)
        {
            wrapcontent.ShowItemWithNum(ItemDatastemp.Count);
        }
        else
        {
            wrapcontent.ShowItemWithNum(ItemPrefabstemp.Count);
        }
        wrapcontent.NeedUpdate = true;
        wrapcontent.WrapContent();
    }

    /// <summary>
    /// CreateItem in game
    /// </summary>
    /// <returns></returns>
    IEnumerator CreateItem()
    {
        // Rows are placed 104 units apart and named by index; the coroutine yields after rows 0
        // and 3, and the wrap content is enabled only after all six exist.
        for (int i = 0; i < ItemPrefabMax; i++)
        {
            GameObject clone = GameObject.Instantiate(ItemPrefab) as GameObject;
            clone.transform.SetParent(ItemPrefabPartent);
            clone.transform.localScale = Vector3.one;
            clone.transform.localPosition = new Vector3(0, i * 104, 0);
            clone.name = i.ToString();
            ItemPrefabstemp.Add(clone, clone.GetComponent<AuctionHousePanel_ItemStruct>());
            ItemPrefabstemp[clone].SelectMark.SetActive(false);
            ItemPrefabstemp[clone].WaitInit();
            ItemPrefabstemp[clone].CallBack = ItemClick;
            ItemPrefabstemp[clone].EquipSprInit();
            if (i % 3 == 0)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        // -1000 is a provisional scroll bound, replaced by -(count - 1) once the real number of
        // entries is known.
        wrapcontent.minIndex = -1000;
        wrapcontent.maxIndex = 0;
        wrapcontent.cullContent = false;
        wrapcontent.enabled = true;
    }
    #endregion

    #region Menu itemClick
    /// <summary>
    /// CreateItem in game
    /// </summary>
    /// <returns></returns>
    IEnumerator CreateTypeItem()
    {
        // Menu rows are named by index and stacked 50 units downward, yielding after every even
        // index; TypeClick reads the label beside the clicked button.
        for (int i = 0; i < TypeNams.Length; i++)
        {
            GameObject clone = GameObject.Instantiate(TypeORLevelItemprefab) as GameObject;
            clone.name = i.ToString();
            clone.transform.SetParent(TypePartent);
            clone.transform.localScale = Vector3.one;
            clone.transform.localPosition = new Vector3(0, i * (-50), 0);
            ComposeTypeORLevel temp = new ComposeTypeORLevel();
            temp.All = clone;
            temp.TitleLabel = clone.transform.Find("Label").GetComponent<UILabel>();
            GameObject btn = clone.transform.Find("Btn_Select").gameObject;
            UIEventListener.Get(btn).onClick = TypeClick;
            btn.GetComponent<UIDragScrollView>().scrollView = TypeScrollview;
            temp.TitleLabel.text = TypeNams[i];
            if (i % 2 == 0)
            {
                yield return new WaitForEndOfFrame();
            }
        }
    }
    #endregion

    #region ItemMethod


    /// <summary>
    /// 重置
    /// </summary>
    public void RecoverStart()
    {
        // State is cleared before the request, and the throttle is reopened, so the page-0 request
        // below cannot be dropped by a recent send.
        ItemDatastemp.Clear();
        ISMaxCount = false;
        CanSendMessage = true;
        CurPage = 0;
        CurMoveIndex = 0;//当前wrapcontent的值
        this.CurSelectItemindex = -10000000;
        wrapcontent.minIndex = -1000;
        wrapcontent.reset(true);
        Loading.SetActive(true);
        NetMessageSend(100, string.Empty);
    }

    /// <summary>
    /// wrapcontent index刷新
    /// </summary>
    /// <param name="go"></param>
    /// <param name="wrapIndex"></param>
    /// <param name="realIndex"></param>
    private void CurMoveItemIndexUpdate(GameObject go, int wrapIndex, int realIndex)
    {
        // realIndex arrives as 0 or negative and is made positive; with 30 entries loaded, a row
        // at -12 leaves 30 - 12 = 18 < 20, so the next page is requested. Rows past the loaded
        // data keep their old content.
        ItemPrefabstemp[go].SelectMark.SetActive(false);
        realIndex = Mathf.Abs(realIndex);
        if (ItemDatastemp.Count - realIndex < CountStartAdd)
        {
            NetMessageSend(100, string.Empty);
        }

        if (realIndex >= ItemDatastemp.Count)
        {
            return;
        }
        ItemPrefabstemp[go].Init(ItemDatastemp[realIndex], realIndex);
    }

    /// <summary>
    /// The data is shifted before the row is removed from the wrap content; CurSelectGameobject is
    /// the row set by ItemClick.
    /// </summary>
    private void ShopRemoveSucess()
    {
        ItemDatastempRemoveIndex();
        wrapcontent.RemoveItem(CurSelectGameobject.transform, 0.01f);//Reposition函数的值如果设置无限接近0那么屏幕上的东西会明显产生偏移.....Reposition内固定写死了0.35f
        ItemPrefabstemp[CurSelectGameobject].SelectMark.SetActive(false);
    }


    /// <summary>
    /// Example: keys 0 to 5 with index 3 selected; keys 3, 4, 5 are removed, 4 and 5 are re-added
    /// as 3 and 4, and minIndex becomes -4.
    /// </summary>
    private void ItemDatastempRemoveIndex()
    {
        Dictionary<int, MarketMsg.sMarketInfo> temp = new Dictionary<int, MarketMsg.sMarketInfo>();
        List<int> temp1 = new List<int>();
        foreach (int i in ItemDatastemp.Keys)
        {
            if (i >= CurSelectItemindex)
            {
                if (i > CurSelectItemindex)
                {
                    temp.Add(i, ItemDatastemp[i]);
                }
                temp1.Add(i);
            }
        }
        for (int i = 0; i < temp1.Count; i++)
        {
            ItemDatastemp.Remove(temp1[i]);
        }
        foreach (int i in temp.Keys)
        {
            ItemDatastemp.Add(i - 1, temp[i]);
        }
        temp.Clear();
        wrapcontent.minIndex = -ItemDatastemp.Count + 1;
        this.CurSelectItemindex = -10000000;
    }


    #endregion
    # region BtnMethod

    /// <summary>
    /// The selected category button gets the highlighted sprite, and the job checkbox is shown only
    /// for category 1.
    /// </summary>
    private void BtnStatesUpdate()
    {
        for (int i = 0; i < BtnSprites.Length; i++)
        {
            if (i == CurSelectType)
            {
                BtnSprites[i].normalSprite = "button_1";
            }
            else
            {
                BtnSprites[i].normalSprite = "button_3";
            }
        }
        Btn_GouPartent.SetActive(CurSelectType == 1);
    }
    /// <summary>
    /// Dialog shown when the coin check in BuyResult fails; its button leads to onConfirmRecharge.
    /// </summary>
    private void DialogShow()
    {
        ConfirmWindowParam window = new ConfirmWindowParam();
        window.text = "[beb3a7]很抱歉，您的元宝不足[-]";
        window.clickbutton = onConfirmRecharge;
        window.enterTitle = "充值";
        MsgDispatch.SendMsg(Msg.SHOW_CONFIRM_WINDOW, window);
    }
    /// <summary>
    /// Confirming opens the recharge menu; either way the selection mark is cleared, and the empty
    /// catch swallows the case where no row is selected.
    /// </summary>
    private void onConfirmRecharge(bool state)
    {

        if (state)
        {
            UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("开服活动", null, "充值"));
        }
        try
        {
            ItemPrefabstemp[CurSelectGameobject].SelectMark.SetActive(false);
        }
        catch
        {

        }
    }
    #endregion

    #region Click 

    /// <summary>
    /// Stores the row's current data index, lights only this row's mark and opens a confirm dialog
    /// with the price and the quality-coloured name.
    /// </summary>
    private void ItemClick(MarketMsg.sMarketInfo datatemp, GameObject g)
    {
        this.CurSelectItemindex = ItemPrefabstemp[g].Curindex;
        ItemPrefabstemp[g].SelectMark.SetActive(true);
        CurSelectGameobject = g;//需要选中 如果选中后该物品购买失败需要取消选中状态 详见BuyResult
        foreach (GameObject kvp in ItemPrefabstemp.Keys)
        {
            if (kvp != g)
            {
                ItemPrefabstemp[kvp].SelectMark.SetActive(false);

            }
        }
        CurBuyItemDatatemp = datatemp;
        ConfirmWindowParam window = new ConfirmWindowParam();
        window.text = "\r\n您确定要花费" + datatemp.nPrice + "元宝购买" + Global.GetNameColor(ItemPrefabstemp[g].itemdef.mQuality) + datatemp.strItemName + "[-]?";
        window.clickbutton = BuyResult;
        window.needSelelctTipControl = false;
        MsgDispatch.SendMsg(Msg.SHOW_CONFIRM_WINDOW, window);

    }
    /// <summary>
    /// On confirm, coins are checked locally first; if short, the recharge dialog takes over and
    /// clears the mark itself. Otherwise the request is sent and the mark cleared; the row is
    /// removed only when talk 5 reports success.
    /// </summary>
    private void BuyResult(bool state)
    {
        if (state)
        {
            if (Global.mInterClient.mMainCharacter.mVCoin < CurBuyItemDatatemp.nPrice)
            {
                DialogShow();
                return;
            }
            NetMessageSend(104, CurBuyItemDatatemp.strMarketID);
        }
        try
        {
            ItemPrefabstemp[CurSelectGameobject].SelectMark.SetActive(false);
        }
        catch
        {

        }
    }

    #region Menu

    /// <summary>
    /// Pressing darkens the button and shows the help text from talk 7, which stays null if that
    /// reply has not arrived; releasing restores the colour and closes the help.
    /// </summary>
    private void Btn_InfoPress(GameObject g, bool ispress)
    {
        if (ispress)
        {
            Global.OpenCloseSound();
            Btn_infoSprite.color = new Color(0.5f, 0.5f, 0.5f, 1f);
            PubHelp.Instance.ShowHelp("购买说明", HelpInfoStr, 100, "Default", 360, 240, 0);
        }
        else
        {
            Btn_infoSprite.color = new Color(1f, 1f, 1f, 1f);
            PubHelp.Instance.Close();
        }
    }

    /// <summary>
    /// Flipping the checkbox restarts the listing from page 0 with the new nCareJob.
    /// </summary>
    public void Btn_GouClick()
    {
        GouShow = !GouShow;
        Gou.SetActive(GouShow);
        Global.OpenCloseSound();
        RecoverStart();
    }

    public void Btn_SerachClick()
    {
        Global.OpenCloseSound();
        // The search text is applied only on click; typing alone does not filter.
        CurSerachName = SerachNameInput.value;
        RecoverStart();
    }

    public void Btn_Recover()
    {
        Global.OpenCloseSound();
        SerachNameInput.value = string.Empty;
        CurSerachName = SerachNameInput.value;
        RecoverStart();
    }

    /// <summary>
    /// Clicking the active category does nothing; otherwise the type is set before RecoverStart
    /// because the request reads it, and any unsubmitted search text is applied too.
    /// </summary>
    public void Btn_ALLClick()
    {
        if (CurSelectType == 0)
        {
            return;
        }
        CurSelectType = 0;
        Global.OpenCloseSound();
        CurSerachName = SerachNameInput.value;
        RecoverStart();
        BtnStatesUpdate();
    }

    public void Btn_EquipClick()
    {
        if (CurSelectType == 1)
        {
            return;
        }
        CurSelectType = 1;
        Global.OpenCloseSound();
        CurSerachName = SerachNameInput.value;
        RecoverStart();
        BtnStatesUpdate();
        Gou.SetActive(GouShow);
    }

    public void Btn_DrugsClick()
    {
        if (CurSelectType == 2)
        {
            return;
        }
        CurSelectType = 2;
        Global.OpenCloseSound();
        CurSerachName = SerachNameInput.value;
        RecoverStart();
        BtnStatesUpdate();
    }
    public void Btn_MaterialClick()
    {
        if (CurSelectType == 3)
        {
            return;
        }
        CurSelectType = 3;
        Global.OpenCloseSound();
        CurSerachName = SerachNameInput.value;
        RecoverStart();
        BtnStatesUpdate();
    }

    public void Btn_OtherClick()
    {
        if (CurSelectType == 4)
        {
            return;
        }
        CurSelectType = 4;
        Global.OpenCloseSound();
        CurSerachName = SerachNameInput.value;
        RecoverStart();
        BtnStatesUpdate();
    }

    /// <summary>
    /// TypesISShow true means the menu is closed, so this click opens it, shows the click mask and
    /// resets the main list's scroll. On the first call only, the reset runs with the drag effect
    /// off, which is then set to MomentumAndSpring.
    /// </summary>
    public void Btn_MenuClick()
    {
        Global.OpenCloseSound();
        if (TypeMenuShowFrist)
        {
            scrollview.dragEffect = UIScrollView.DragEffect.None;
        }
        if (TypesISShow)
        {
            scrollview.SetDragAmount(0f, 0f, false);
        }
        TypeMask.SetActive(TypesISShow);
        TypeMenu_TP.Play(this.TypesISShow);
        TypesISShow = !TypesISShow;
        if (TypeMenuShowFrist)
        {
            scrollview.dragEffect = UIScrollView.DragEffect.MomentumAndSpring;
            TypeMenuShowFrist = false;
        }
    }

    /// <summary>
    /// The level type is looked up by the clicked row's label; the menu closes either way, and an
    /// unknown label is logged without reloading the list.
    /// </summary>
    private void TypeClick(GameObject g)
    {
        Global.OpenCloseSound();
        int i = int.Parse(g.transform.parent.name);
        CurTypeSelect = g.transform.parent.Find("Label").GetComponent<UILabel>().text;
        TypeLabel.text = CurTypeSelect;
        TypeMenu_TP.Play(false);
        TypeMask.SetActive(false);
        TypesISShow = true;
        try
        {
            CurLevelType = LevelTypeData[CurTypeSelect];
            RecoverStart();
        }
        catch
        {
            Debug.LogError("TypeClick  has Error");
        }
    }
    #endregion
    #endregion
}
