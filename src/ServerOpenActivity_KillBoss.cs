/*
 * Shows the boss-kill activity: each boss type is a page of four boss icons with its own reward
 * list and claim button. Show sends request 500, and MsgRecive passes the talk id 5 reply to Init.
 * Init stores it in Datatemp, loads every boss image into BossIcoItems in flat order, starts a
 * countdown when the data asks for one and opens the first type not yet claimed. SelectInit
 * redraws the page for CurSelectIndex, which the Next and Forward buttons and left or right drags
 * move. The claim button then either claims the reward or sends the player toward the boss.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using AFEngine;
using OpenServerActPacketMsg;
public class ServerOpenActivity_KillBoss : CustomBehavior
{
    public GameObject All;
    public GameObject Loading;
    /// <summary>
    /// 奖励物品
    /// </summary>
    public NormalItemStruct[] AwardItems;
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
    /// <summary>
    /// Boss集合动画
    /// </summary>
    public TweenPosition TP_BossType;
    /// <summary>
    /// Boss集合的宽度
    /// </summary>
    public float BossType_Wigth = 0;
    /// <summary>
    /// Next按键
    /// </summary>
    public GameObject Btn_Next;
    /// <summary>
    /// Forword按键
    /// </summary>
    public GameObject Btn_Forward;

    /// <summary>
    /// Four slots per boss type in page order: type n uses entries 4n to 4n+3, and the page count
    /// is Length / 4.
    /// </summary>
    public ServerOpenActivity_KillBoss_Item[] BossIcoItems;

    public UILabel ActivityContextlabel;
    public UILabel ActivityTimeLabel;
    /// <summary>
    /// Zero-based index into listBossType; the claim request sends it one-based.
    /// </summary>
    public int CurSelectIndex = 0;
    private Msg_S_C_Activities_JsBoss_Info Datatemp;
    /// <summary>
    ///  系统标识
    /// </summary>
    const string SYSTEM = "OpenServerAct";

    /// <summary>
    /// Set only at its declaration, so only the first SelectMarkInit in this component's lifetime
    /// snaps the strip into place; every later one, even after reopening, tweens.
    /// </summary>
    bool ISFrist = true;
    #region 初始化
    void InitBossIco()
    {
        // k runs across all types and bosses in order, so boss m of type i lands in slot k; this
        // matches the 4n paging in SelectInit when each type lists four bosses.
        int k = 0;
        for (int i = 0; i < Datatemp.listBossType.Count; i++)
        {
            for (int m = 0; m < Datatemp.listBossType[i].listBossInfo.Count; m++)
            {
                string Url = "data/ServerOpenActivity/" + Datatemp.listBossType[i].listBossInfo[m].strImage + ".png";
                Global.netload.LoadData(Url, LoadDone, k, false, false);
                k++;

            }
        }
    }

    /// <summary>
    /// A null or undecodable image leaves that icon's texture unchanged; param is the flat slot
    /// index from InitBossIco.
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
                    BossIcoItems[(int)param].IcoInit(t);
                }
                t = null;
            }
            www = null;
        }
    }
    #endregion

    #region 消息及协议
    void OnEnable()
    {
        MsgDispatch.AddListener((int)UITYPE.FULL_MENU, MsgRecive);
        MsgDispatch.AddListener((int)UIMSG.NORMALITEM_CLICK, NorMalItemClick);
        // Drags are handled only while enabled: a left drag goes back one type and a right drag
        // forward one.
        MsgDispatch.AddListener((int)UIMSG.TOUCH_DRAG_LEFT, DragLeft);
        MsgDispatch.AddListener((int)UIMSG.TOUCH_DRAG_RIGHT, DragRight);
    }

    private void DragRight(object obj)
    {
        Btn_NextClick();
    }

    private void DragLeft(object obj)
    {
        Btn_ForwardClick();
    }

    /// <summary>
    /// 消息处理
    /// </summary>
    /// <param name="param"></param>
    void MsgRecive(object param)
    {
        Dictionary<object, object> dict = (Dictionary<object, object>)param;
        int windowid = (int)dict["windowid"];
        int talkid = (int)dict["talkid"];
        Stream stream = (Stream)dict["msg"];
        switch (windowid)
        {
            case (int)UITYPE.SYSTERM_ACTIVITY:
                switch (talkid)
                {
                    // Talk id 5 on the activity window carries the boss view.
                    case 5:
                        Msg_S_C_Activities_JsBoss_Info msg = Global.ProtoDeserialize<Msg_S_C_Activities_JsBoss_Info>(stream);
                        Init(msg);
                        break;
                    default:
                        break;
                }
                break;
            // On window 10005, talk id 5 is read as plain text; the text 1 calls CloseAllAfwindow,
            // and any other text is ignored.
            case 10005:
                switch (talkid)
                {
                    case 5:
                        StreamReader sr = new StreamReader(stream);
                        string str = sr.ReadToEnd();
                        if (str == "1")
                        {
                            UIManager.GetInstance().CloseAllAfwindow();
                        }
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
            case 500: //请求界面
                Msg_C_S_Activities_JsBoss_LingQu _msg = new Msg_C_S_Activities_JsBoss_LingQu();
                Global.SendLuaMsg<Msg_C_S_Activities_JsBoss_LingQu>(SYSTEM, type, _msg);
                break;
            // Claiming uses the shared LingQu message with nActId 5 and the one-based type number,
            // e.g. CurSelectIndex 0 sends nIndex 1.
            case 102://领取奖励
                Msg_C_S_Activities_LingQu _msg1 = new Msg_C_S_Activities_LingQu();
                _msg1.nIndex = index;
                _msg1.nActId = 5;
                Global.SendLuaMsg<Msg_C_S_Activities_LingQu>(SYSTEM, type, _msg1);
                break;
            default:
                break;
        }
    }
    void OnDisable()
    {
        MsgDispatch.RemoveListener((int)UITYPE.FULL_MENU, MsgRecive);
        MsgDispatch.RemoveListener((int)UIMSG.NORMALITEM_CLICK, NorMalItemClick);
        MsgDispatch.RemoveListener((int)UIMSG.TOUCH_DRAG_LEFT, DragLeft);
        MsgDispatch.RemoveListener((int)UIMSG.TOUCH_DRAG_RIGHT, DragRight);
    }
    #endregion
    public override void Init(object param)
    {
        // SelectInit enables and disables this collider, so it has to be fetched before the first
        // reply is drawn.
        Btn_GetAwardBoxcoliider = Btn_GetAward.GetComponent<BoxCollider>();
        Show();
    }

    public void Show()
    {
        All.SetActive(false);
        Loading.SetActive(true);
        gameObject.SetActive(true);
        // The reply arrives through MsgRecive as talk id 5; until then only Loading is visible.
        NetMessage(500);
    }

    public void Init(Msg_S_C_Activities_JsBoss_Info Datatemp)
    {
        Loading.SetActive(false);
        this.Datatemp = Datatemp;
        All.SetActive(true);
        // Icon textures load asynchronously and fill in later through LoadDone, while SelectInit
        // sets names and kill marks right away.
        InitBossIco();
        Init();
    }

    /// <summary>
    /// 界面初始化
    /// </summary>
    private void Init()
    {
        ActivityContextlabel.text = Datatemp.strText;
        //是否是倒计时
        if (Datatemp.bCountDown)
        {
            //计算本地开服时间
            Timetemp = long.Parse(Datatemp.strTime);
            // In countdown mode strTime holds the remaining seconds and is parsed before the test;
            // zero or less shows the ended text at once.
            if (Timetemp > 0)
            {
                TimeLabelShow();
                // Cancelling first keeps a second reply from running two countdown chains at the
                // same time.
                CancelInvoke("CountDown");
                Invoke("CountDown", 1f);
            }
            else
            {
                ActivityTimeLabel.text = "活动已结束";
            }
        }
        else
        {
            // Without a countdown, strTime is shown as it is.
            ActivityTimeLabel.text = Datatemp.strTime;
        }
        // Opens the first type not yet claimed; if all are O, index 0 stays selected.
        CurSelectIndex = 0;
        for (int i = 0; i < Datatemp.listBossType.Count; i++)
        {
            if (Datatemp.listBossType[i].strButtonState != "O")
            {
                CurSelectIndex = i;
                break;
            }
        }

        SelectInit();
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
        // Shifts the reward row so one to seven rewards stay centred; any other count keeps the
        // previous position.
        switch (Datatemp.listBossType[CurSelectIndex].listAward.Count)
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

        for (int i = 0; i < Datatemp.listBossType[CurSelectIndex].listAward.Count; i++)
        {
            // Slot i gets the award's id and count, and the lock shows for bound awards (nBind 1);
            // AwardItems must be at least as long as the award list.
            AwardItems[i].init(Datatemp.listBossType[CurSelectIndex].listAward[i].nId, Datatemp.listBossType[CurSelectIndex].listAward[i].nNum, null, true);
            AwardItems[i].Lock.SetActive(Datatemp.listBossType[CurSelectIndex].listAward[i].nBind == 1);
        }

        // Turns off the remaining slots so a shorter list does not show stale rewards.
        for (int i = Datatemp.listBossType[CurSelectIndex].listAward.Count; i < AwardItems.Length; i++)
        {
            AwardItems[i].ItemActiveStatusUpdate(false);
        }
        SelectMarkInit();
        NextOrForwardMarkInit();
        // E claims the reward; D reads 前往击败 and leads toward the boss; O reads 已领取 with its
        // collider disabled. Other states leave the button unchanged.
        if (Datatemp.listBossType[CurSelectIndex].strButtonState == "E")
        {
            Btn_AwardEffect.SetActive(true);
            Btn_GetAward.normalSprite = "button_1";
            Btn_getAwardLabel.text = "领取";
            Btn_GetAwardBoxcoliider.enabled = true;
        }
        else if (Datatemp.listBossType[CurSelectIndex].strButtonState == "D")
        {
            Btn_AwardEffect.SetActive(false);
            Btn_GetAward.normalSprite = "button_1";
            Btn_getAwardLabel.text = "前往击败";
            Btn_GetAwardBoxcoliider.enabled = true;
        }
        else if (Datatemp.listBossType[CurSelectIndex].strButtonState == "O")
        {
            Btn_AwardEffect.SetActive(false);
            Btn_GetAward.normalSprite = "button_3";
            Btn_getAwardLabel.text = "已领取";
            Btn_GetAwardBoxcoliider.enabled = false;
        }
        // Refreshes the page's four icons: j walks slots 4n to 4n+3 while i walks listBossInfo 0
        // to 3, e.g. type 2 updates slots 8 to 11. Each type must list at least four bosses.
        int j = CurSelectIndex * 4;
        for (int i = 0; j < (CurSelectIndex + 1) * 4; j++)
        {
            BossIcoItems[j].Init(Datatemp.listBossType[CurSelectIndex].listBossInfo[i].strState == "O", Datatemp.listBossType[CurSelectIndex].listBossInfo[i].strName);
            i++;
        }

    }
    /// <summary>
    /// 选择日期初始化
    /// </summary>
    private void SelectMarkInit()
    {
        // The first placement snaps the strip to -CurSelectIndex * BossType_Wigth; later ones
        // tween from its current position, e.g. a width of 600 and index 2 target x -1200.
        if (ISFrist)
        {
            ISFrist = false;
            TP_BossType.transform.localPosition = new Vector3(-CurSelectIndex * BossType_Wigth, 0);
        }
        else
        {
            TP_BossType.from = TP_BossType.transform.localPosition;
            TP_BossType.to = new Vector3(-CurSelectIndex * BossType_Wigth, 0);
            TP_BossType.ResetToBeginning();
            TP_BossType.PlayForward();
        }
    }
    /// <summary>
    /// 选择Next、Forword标志
    /// </summary>
    private void NextOrForwardMarkInit()
    {
        // Forward is hidden on the first type and Next on the last type, which is
        // BossIcoItems.Length / 4 - 1; e.g. 20 slots give types 0 to 4.
        if (CurSelectIndex == 0)
        {
            Btn_Forward.SetActive(false);
            Btn_Next.SetActive(true);
        }
        else if (CurSelectIndex == BossIcoItems.Length / 4 - 1)
        {
            Btn_Forward.SetActive(true);
            Btn_Next.SetActive(false);
        }
        else
        {
            Btn_Forward.SetActive(true);
            Btn_Next.SetActive(true);
        }
    }
    void Hide()
    {
        gameObject.SetActive(false);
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
        // E claims; any state other than E and O, such as D, follows strClickUrl instead; O clicks
        // only play the sound.
        if (Datatemp.listBossType[CurSelectIndex].strButtonState == "E")
        {
            NetMessage(102, CurSelectIndex + 1);
        }
        else if (Datatemp.listBossType[CurSelectIndex].strButtonState != "O")
        {
            // Values containing event: go to the link parser; anything else is sent as a fly-to
            // destination name with Common request 104.
            if (Datatemp.listBossType[CurSelectIndex].strClickUrl.Contains("event:"))
            {
                XmlDataParse.mInstance.ParseLinkText(Datatemp.listBossType[CurSelectIndex].strClickUrl, string.Empty, false, 0, false);
            }
            else
            {
                Common.Msg_C_S_Fly_To _msg = new Common.Msg_C_S_Fly_To();
                _msg.strFlyName = Datatemp.listBossType[CurSelectIndex].strClickUrl;
                Global.SendLuaMsg<Common.Msg_C_S_Fly_To>("Common", 104, _msg);
            }
        }
    }


    /// <summary>
    /// 下一个
    /// </summary>
    public void Btn_NextClick()
    {
        Global.OpenCloseSound();
        // Stops at the last type; SelectInit then redraws the page and tweens the strip.
        if (CurSelectIndex < BossIcoItems.Length / 4 - 1)
        {
            CurSelectIndex++;
            SelectInit();
        }
    }
    /// <summary>
    /// 上一个
    /// </summary>
    public void Btn_ForwardClick()
    {
        Global.OpenCloseSound();
        // Stops at index 0.
        if (CurSelectIndex > 0)
        {
            CurSelectIndex--;
            SelectInit();
        }
    }
    public void NorMalItemClick(object param)
    {
        // Opens the item tip for the clicked reward with its lock state; any exception from the
        // cast or the tip panel is swallowed.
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
    #region 时间
    /// <summary>
    /// Remaining seconds in countdown mode, lowered by one on each CountDown call.
    /// </summary>
    long Timetemp;
    void CountDown()
    {
        // Runs once a second through Invoke and reschedules itself; 0 still shows 00:00:00, and
        // the next tick, at -1, shows the ended text and stops.
        Timetemp -= 1;
        if (Timetemp < 0)
        {
            ActivityTimeLabel.text = "活动已结束";
            CancelInvoke("CountDown");
        }
        else
        {
            TimeLabelShow();
            Invoke("CountDown", 1f);
        }
    }

    void TimeLabelShow()
    {
        // Splits the seconds into hours, minutes and seconds, each padded to two digits; hours are
        // not capped at 24, e.g. 3725 gives 01:02:05 and 90000 gives 25:00:00.
        int hour = (int)(Timetemp / 3600);
        int minute = (int)((Timetemp - hour * 3600) / 60);
        int seconds = (int)((Timetemp - hour * 3600) % 60);
        ActivityTimeLabel.text = (hour > 9 ? hour.ToString() : "0" + hour) + ":";
        ActivityTimeLabel.text += (minute > 9 ? minute.ToString() : "0" + minute) + ":";
        ActivityTimeLabel.text += seconds > 9 ? seconds.ToString() : "0" + seconds;
    }
    #endregion
}
/// <summary>
/// One boss icon slot: the owner sets its texture once loaded and, on each page refresh, its kill
/// state and name.
/// </summary>
public class ServerOpenActivity_KillBoss_Item : MonoBehaviour
{
    public UITexture ICO;
    public GameObject KillMark;
    public UILabel NameLabel;
    public void IcoInit(Texture ico)
    {
        ICO.mainTexture = ico;
    }
    public void Init(bool ISKill, string name)
    {
        // A killed boss shows the kill mark over a black-tinted icon; otherwise the icon is tinted
        // white and the mark is hidden.
        if (ISKill)
        {
            KillMark.SetActive(true);
            ICO.color = Color.black;
        }
        else
        {
            KillMark.SetActive(false);
            ICO.color = Color.white;
        }
        NameLabel.text = name;
    }
}
