/*
 * Shows one discount gift bundle per day in a row of day buttons and lets the player buy the
 * selected day's bundle against the character's mVCoin balance. Show hides the content behind
 * Loading and sends request 400. MsgRecive passes the talk id 4 reply to Init, which stores it in
 * Datatemp, picks the first day not yet bought and has SelectInit rebuild the reward icons, the
 * selection mark and the buy button. Day clicks and the buy flow both work from CurSelectIndex, a
 * zero-based index into listActInfo, while the server is sent one-based day numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using AFEngine;
using OpenServerActPacketMsg;

public class ServerOpenActivity_DiscountGift : CustomBehavior
{
    /// <summary>
    /// All holds the loaded content and Loading the placeholder; Show and Init(msg) swap them so
    /// only one is visible between request and reply.
    /// </summary>
    public GameObject All;
    public GameObject Loading;
    /// <summary>
    /// 日期节点
    /// </summary>
    public GameObject[] SevenDays;
    /// <summary>
    /// 日期节点标记框
    /// </summary>
    public GameObject[] SevenDaySelectMark;
    /// <summary>
    /// 奖励物品
    /// </summary>
    public EquipSpr[] AwardItems;
    /// <summary>
    /// 奖励物品父项
    /// </summary>
    public Transform Items;
    /// <summary>
    /// 领取奖励按键
    /// </summary>
    public UIButton Btn_GetAward;
    /// <summary>
    /// 领取奖励按键碰撞器
    /// </summary>
    BoxCollider Btn_GetAwardBoxcoliider;
    /// <summary>
    /// 领取奖励按键文字
    /// </summary>
    public UILabel Btn_getAwardLabel;
    /// <summary>
    /// 领取奖励按键特效
    /// </summary>
    public GameObject Btn_AwardEffect;

    public UISlider Slider;
    
    /// <summary>
    /// Filled asynchronously from Awake: element i gets zhekou_pic_(i+1).png, so the array order
    /// must match those file numbers.
    /// </summary>
    public UITexture[] BtnTextures;

    public UILabel TipLabel;

    /// <summary>
    /// Zero-based index into Datatemp.listActInfo and SevenDaySelectMark; ItemClick derives it from
    /// a one-based object name and BuyResult sends it back one-based.
    /// </summary>
    public int CurSelectIndex = 0;

    //一天的宽度
    private const float DayWigth = 206;

    /// <summary>
    /// Last server reply; null until the first talk id 4 message, which is why SelectInit and
    /// Btn_AwardGetClick check it before reading.
    /// </summary>
    private Msg_S_C_Activities_Zklb_Info Datatemp;

    private bool ISFrist = true;
    /// <summary>
    ///  系统标识
    /// </summary>
    const string SYSTEM = "OpenServerAct";
    #region 初始化
    /// <summary>
    /// Starts one load per button texture and passes the array index as the callback parameter, so
    /// LoadDone knows which texture to fill.
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < BtnTextures.Length; i++)
        {
            string Url = "data/subassembly/zhekou_pic_" + (i + 1) + ".png";
            Global.netload.LoadData(Url, LoadDone, i,false,false);
        }
    }

    /// <summary>
    /// A failed load (null bytes or a texture that does not decode) leaves that button's texture
    /// unchanged; param is the index given in Awake.
    /// </summary>
    void LoadDone(object retValue, object param)
    {
        byte[] www = (byte[])retValue;
        if (www != null)
        {
            Texture2D t = Global.byte2texture(www);
            if (t != null)
            {
                if (param != null)
                {
                    BtnTextures[(int)param].mainTexture = t;
                }
                t = null;
            }
            www = null;
        }
    }
    #endregion

    #region 消息及协议
    /// <summary>
    /// Listeners are bound only while the object is enabled, so dispatcher messages sent while it
    /// is inactive do not reach this component.
    /// </summary>
    void OnEnable()
    {
        MsgDispatch.AddListener((int)UITYPE.FULL_MENU, MsgRecive);
        MsgDispatch.AddListener((int)UIMSG.NORMALITEM_CLICK, NorMalItemClick);
    }
    /// <summary>
    /// 消息处理
    /// </summary>
    /// <param name="param"></param>
    void MsgRecive(object param)
    {
        // The dispatcher payload is a dictionary with windowid, talkid and msg keys; the casts
        // throw if a key is missing or holds another type.
        Dictionary<object, object> dict = (Dictionary<object, object>)param;
        int windowid = (int)dict["windowid"];
        int talkid = (int)dict["talkid"];
        Stream stream = (Stream)dict["msg"];
        switch (windowid)
        {
            case (int)UITYPE.SYSTERM_ACTIVITY:
                switch (talkid)
                {
                    // Talk id 4 carries the discount gift view; other talk ids on this window are
                    // ignored here.
                    case 4:
                        Msg_S_C_Activities_Zklb_Info msg = Global.ProtoDeserialize<Msg_S_C_Activities_Zklb_Info>(stream);
                        Init(msg);
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 发送协议
    /// </summary>
    public void NetMessage(int type, int index = -1)
    {
        switch (type)
        {
            // The view request sends a LingQu message without setting any field.
            case 400: //请求界面
                Msg_C_S_Activities_Zklb_LingQu _msg = new Msg_C_S_Activities_Zklb_LingQu();
                Global.SendLuaMsg<Msg_C_S_Activities_Zklb_LingQu>(SYSTEM, type, _msg);
                break;
            // Purchase request: index is the one-based day number from BuyResult, e.g.
            // CurSelectIndex 2 sends 3.
            case 401://领取奖励
                Msg_C_S_Activities_Zklb_LingQu _msg1 = new Msg_C_S_Activities_Zklb_LingQu();
                _msg1.nIndex = index;
                Global.SendLuaMsg<Msg_C_S_Activities_Zklb_LingQu>(SYSTEM, type, _msg1);
                break;
            default:
                break;
        }
    }
    void OnDisable()
    {
        MsgDispatch.RemoveListener((int)UITYPE.FULL_MENU, MsgRecive);
        MsgDispatch.RemoveListener((int)UIMSG.NORMALITEM_CLICK, NorMalItemClick);
    }
    #endregion
    public override void Init(object param)
    {
        // SelectInit enables and disables this collider, so it has to be fetched before the first
        // reply is drawn.
        Btn_GetAwardBoxcoliider = Btn_GetAward.GetComponent<BoxCollider>();
        Show();
    }
    /// <summary>
    /// 初始化按键事件
    /// </summary>
    bool Btnclickinit;
    void BtnClickInit()
    {
        // Binds ItemClick to the child named Btn under each day node; the flag keeps later Show
        // calls from binding again.
        Btnclickinit = true;
        for (int i = 0; i < SevenDays.Length; i++)
        {
            GameObject Btn = SevenDays[i].transform.Find("Btn").gameObject;
            UIEventListener.Get(Btn).onClick = ItemClick;
        }
    }

    public void Show()
    {
        All.SetActive(false);
        Loading.SetActive(true);
        if (!Btnclickinit)
        {
            BtnClickInit();
        }
        ISFrist = true;
        gameObject.SetActive(true);
        // The reply comes back through MsgRecive as talk id 4.
        NetMessage(400);
    }

    public void Init(Msg_S_C_Activities_Zklb_Info Datatemp)
    {
        Loading.SetActive(false);
        this.Datatemp = Datatemp;
        All.SetActive(true);
        // ISFrist is set right before the test, so each reply goes through the private Init and
        // reselects the first unbought day.
        ISFrist = true;
        if (ISFrist)
        {
            ISFrist = false;
            Init();
        }
        else
        {
            SelectInit();
        }
    }

    /// <summary>
    /// 界面初始化
    /// </summary>
    private void Init()
    {
        // Selects the first day whose state is not O (bought); if every day is O, CurSelectIndex
        // keeps the value it already had.
        for (int i = 0; i < Datatemp.listActInfo.Count; i++)
        {
            if (Datatemp.listActInfo[i].strButtonState == "O")
            {
                continue;
            }
            else
            {
                CurSelectIndex = i;
                break;
            }
        }
        SelectInit();
        // Scrolls the day row toward the selection with CurSelectIndex * 206 / 186, e.g. index 0
        // gives 0 and index 3 gives about 3.32.
        Slider.value = CurSelectIndex * DayWigth / (DayWigth * 1 - 20);
    }
    /// <summary>
    /// 初始化当日的礼包
    /// </summary>
    private void SelectInit()
    {
        if (Datatemp == null)
        {
            return;
        }
        // Shifts the reward row by about 45 to 49 units per item so one to seven rewards stay
        // centred; any other count leaves the previous position.
        switch (Datatemp.listActInfo[CurSelectIndex].listAward.Count)
        {
            case 1:
                Items.transform.localPosition = new Vector3(188, 0, 0);
                break;
            case 2:
                Items.transform.localPosition = new Vector3(142, 0, 0);
                break;
            case 3:
                Items.transform.localPosition = new Vector3(94, 0, 0);
                break;
            case 4:
                Items.transform.localPosition = new Vector3(48, 0, 0);
                break;
            case 5:
                Items.transform.localPosition = new Vector3(0, 0, 0);
                break;
            case 6:
                Items.transform.localPosition = new Vector3(-45, 0, 0);
                break;
            case 7:
                Items.transform.localPosition = new Vector3(-94, 0, 0);
                break;
            default:
                break;
        }

        // AwardItems must have at least as many entries as the day's award list.
        for (int i = 0; i < Datatemp.listActInfo[CurSelectIndex].listAward.Count; i++)
        {
            AwardItems[i].gameObject.SetActive(true);
            // A count of 1 or less shows no number, e.g. nNum 1 gives an empty string and nNum 5
            // gives "5".
            string num = Datatemp.listActInfo[CurSelectIndex].listAward[i].nNum > 1 ? Datatemp.listActInfo[CurSelectIndex].listAward[i].nNum.ToString() : string.Empty;
            // Entries with a nonzero nExtraKey use the other EquipSprInit overload, passing the
            // key instead of the item id and no count or bind flag.
            if (Datatemp.listActInfo[CurSelectIndex].listAward[i].nExtraKey == 0)
            {
                AwardItems[i].EquipSprInit(Datatemp.listActInfo[CurSelectIndex].listAward[i].nId, num, Datatemp.listActInfo[CurSelectIndex].listAward[i].nBind == 1, 100);
            }
            else
            {
                AwardItems[i].EquipSprInit(3, Datatemp.listActInfo[CurSelectIndex].listAward[i].nExtraKey, 100);
            }
        }
        // Hides the leftover slots so icons from a previously selected day with more rewards do
        // not stay visible.
        for (int i = Datatemp.listActInfo[CurSelectIndex].listAward.Count; i < AwardItems.Length; i++)
        {
            AwardItems[i].gameObject.SetActive(false);
        }

        SelectMarkInit();

        // E is buyable and highlighted by the effect; D uses the button_3 sprite but stays
        // clickable; O reads 已购买 and loses its collider. Any other state leaves the button as it
        // was.
        if (Datatemp.listActInfo[CurSelectIndex].strButtonState == "E")
        {
            Btn_AwardEffect.SetActive(true);
            Btn_GetAward.normalSprite = "button_1";
            Btn_getAwardLabel.text = "购买礼包";
            Btn_GetAwardBoxcoliider.enabled = true;
        }
        else if (Datatemp.listActInfo[CurSelectIndex].strButtonState == "D")
        {
            Btn_AwardEffect.SetActive(false);
            Btn_GetAward.normalSprite = "button_3";
            Btn_getAwardLabel.text = "购买礼包";
            Btn_GetAwardBoxcoliider.enabled = true;
        }
        else if (Datatemp.listActInfo[CurSelectIndex].strButtonState == "O")
        {
            Btn_AwardEffect.SetActive(false);
            Btn_GetAward.normalSprite = "button_3";
            Btn_getAwardLabel.text = "已购买";
            Btn_GetAwardBoxcoliider.enabled = false;
        }

        TipLabel.text = Datatemp.listActInfo[CurSelectIndex].strDes_small;
    }
    /// <summary>
    /// 选择日期初始化
    /// </summary>
    private void SelectMarkInit()
    {
        // Shows the mark only at CurSelectIndex, so the mark array needs an entry for every day
        // index.
        for (int i = 0; i < SevenDaySelectMark.Length; i++)
        {
            if (i == CurSelectIndex)
            {
                SevenDaySelectMark[i].SetActive(true);
            }
            else
            {
                SevenDaySelectMark[i].SetActive(false);
            }
        }
    }
    void Hide()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 选择天数
    /// </summary>
    public void ItemClick(GameObject g)
    {
        Global.OpenCloseSound();
        // The day node's name must be its one-based day number, e.g. a node named 3 selects index
        // 2; a non-numeric name makes int.Parse throw.
        int Index = int.Parse(g.transform.parent.name);
        // Clicking the day that is already selected does nothing.
        if (Index - 1 != CurSelectIndex)
        {
            SevenDaySelectMark[CurSelectIndex].SetActive(false);
            CurSelectIndex = Index - 1;
            SevenDaySelectMark[CurSelectIndex].SetActive(true);
            SelectInit();
        }
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    public void Btn_AwardGetClick()
    {
        if (Datatemp == null)
        {
            return;
        }
        Global.OpenCloseSound();
        // Only state E starts a purchase; D and O clicks play the sound and stop.
        if (Datatemp.listActInfo[CurSelectIndex].strButtonState == "E")
        {
            // The balance is compared with nPrice first, so a player short on funds gets the
            // recharge prompt instead of the purchase confirmation.
            if (Global.mInterClient.mMainCharacter.mVCoin >= Datatemp.listActInfo[CurSelectIndex].nPrice)
            {
                ConfirmWindowParam CWparam = new ConfirmWindowParam();
                CWparam.text = "是否花费[FFCD00]" + Datatemp.listActInfo[CurSelectIndex].nPrice + "元宝购买[ffffff]购买" + Datatemp.listActInfo[CurSelectIndex].str_name + "吗？";
                CWparam.clickbutton = BuyResult;
                CWparam.needSelelctTipControl = false;
                CWparam.selectKey = "DiscountGiftBuy_";
                MsgDispatch.SendMsg((int)UISYSTEM.CONFIRMWINDOW, CWparam);
            }
            else
            {
                // When Global.HasRecharge returns false, no window is shown at all.
                if (!Global.HasRecharge())
                {
                    return;
                }
                ConfirmWindowParam ConfirmStructtemp;
                ConfirmStructtemp = new ConfirmWindowParam();
                ConfirmStructtemp.text = "[beb3a7]很抱歉，您的元宝不足[-]";
                ConfirmStructtemp.clickbutton = NeedBuyResult;
                ConfirmStructtemp.needSelelctTipControl = false;
                // Unlike the purchase prompt, this select key includes the character's name.
                ConfirmStructtemp.selectKey = "DiscountGift_" + Global.mInterClient.mMainCharacter.mName;
                ConfirmStructtemp.enterTitle = "充值";
                MsgDispatch.SendMsg((int)UISYSTEM.CONFIRMWINDOW, ConfirmStructtemp);
                return;
            }
        }
    }
    void NeedBuyResult(bool state)
    {
        // Confirming the shortfall prompt opens the afmenu window with a FullShieldWindowMsg
        // naming the 充值 tab.
        if (state == true)
        {
            UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("开服活动", null, "充值"));
        }
    }
    void BuyResult(bool state)
    {
        if (state == true)
        {
            // Sends the one-based day number; nothing changes locally, so the button keeps its
            // state until a new talk id 4 reply arrives.
            NetMessage(401, CurSelectIndex + 1);
        }
    }
    public void NorMalItemClick(object param)
    {
        // Opens the item tip for the clicked reward and passes whether its lock object is active;
        // any exception from the cast or the tip panel is swallowed.
        try
        {
            Global.OpenCloseSound();
            NormalItemStruct ItemGrid = (NormalItemStruct)param;
            ItemTipPanel.Instance.Init(null, ItemGrid.id, string.Empty, true, true, -1, ItemGrid.Lock.activeInHierarchy);
        }
        catch (Exception)
        {

        }
    }
}
