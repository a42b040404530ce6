/*
 * Drives the monthly sign-in panel. Init(object) caches the sign-in button's collider and calls
 * Show, which clears the view, shows the loading overlay and requests the sign-in view. The reply
 * comes through MsgRecive into Init(Msg_S_C_QiaoDao_View), which fills the reward rows, the
 * sign-in button and the total-days label. The title texture from Awake and the reply each mark
 * loadingname, so whichever finishes second hides the overlay. Rows call GetAward with their
 * 1-based position, BtnCheckClick sends the sign-in only while bState is false, and item clicks
 * from reward slots open an item tip.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using AFEngine;
using FenteRia;
using ProtoBuf;
using FuLiPackageMsg;
using Team;
using Data.ItemDataBase;
using Data.ActivityDataBase;
using System;

public class WelfareSystem_MouthcheckSystem : CustomBehavior
{
    /// <summary>
    /// Holds the last reply; the sign-in handler reads bState from it and the row hiding reads its
    /// list.
    /// </summary>
    private FuLiPackageMsg.Msg_S_C_QiaoDao_View Datatemp;
    public GameObject Loading;// 加载中
    public GameObject All;
    public UIButton Btn_Check;
    private BoxCollider Btn_CheckBoxcoliider;
    public UILabel Btn_CheckLabel;
    public GameObject Btn_CheckEffect;
    public UILabel CheckDaySumLabel;

    public UITexture Title;
    public GameObject ItemPrefab;
    public Transform ItemPartent;
    private UIGrid ItemPartentGrid;
    public UIScrollBar scrollbar;
    public UIDragScrollView dragscrollview;
    /// <summary>
    /// Row pool; it only grows, and rows past the current list are hidden, not destroyed.
    /// </summary>
    private List<WelfareSystem_MouthcheckSystem_Item> Itemstemp = new List<WelfareSystem_MouthcheckSystem_Item>();
    private const string SYSTEM = "FuLi";
    /// <summary>
    /// Show sets this and the first reply clears it, so the scroll reset runs once per Show.
    /// </summary>
    private bool ISFrist;
    /// <summary>
    /// Holds "BG" once the texture is in, or "Net" if the reply came first. It is never reset, so
    /// after the texture loads once, each reply hides the overlay.
    /// </summary>
    private string loadingname;
    void Awake()
    {
        //加载图片
        string bg = "data/subassembly/wel_month_pic.png";
        Global.netload.LoadData(bg, LoadDone);
    }
    private void LoadDone(object retValue, object param)
    {
        byte[] _temp = (byte[])retValue;
        if (_temp != null)
        {
            Texture2D temp = Global.byte2texture(_temp);
            if (temp != null)
            {

                Title.mainTexture = temp;
                // The content root becomes visible as soon as the texture arrives.
                All.SetActive(true);
                if (loadingname == "Net")
                {
                    Loading.SetActive(false);
                }
                loadingname = "BG";
                temp = null;
            }
            _temp = null;
        }
    }
    void OnEnable()
    {
        MsgDispatch.AddListener<object>(WndMsgID.WND_MSG_ID_NETWORK, MsgRecive);
        MsgDispatch.AddListener<object>(WndMsgID.WND_MSG_PACKET_BUY_ITEM_LEFT_NORMAL_CLICK, NorMalItemClick);
    }
    void OnDisable()
    {
        MsgDispatch.RemoveListener<object>(WndMsgID.WND_MSG_ID_NETWORK, MsgRecive);
        MsgDispatch.RemoveListener<object>(WndMsgID.WND_MSG_PACKET_BUY_ITEM_LEFT_NORMAL_CLICK, NorMalItemClick);
    }
    private void MsgRecive(object param)
    {
        Dictionary<object, object> Msgparam = (Dictionary<object, object>)param;
        int windowid = (int)Msgparam[Network_Common_Msg_Key.windowid];
        int talkid = (int)Msgparam[Network_Common_Msg_Key.talkid];
        Stream s = (Stream)Msgparam[Network_Common_Msg_Key.msg];
        // Only window 10027 with talk id 21 is handled; other messages are ignored.
        if (windowid == 10027)//后台内容
        {
            switch (talkid)
            {
                case 21:
                    {
                        Msg_S_C_QiaoDao_View temp = Global.ProtoDeserialize<Msg_S_C_QiaoDao_View>(s);
                        Init(temp);
                    }
                    break;
            }
        }
    }
    public void NetMessage(int type, int index = -1)
    {
        switch (type)
        {
            // Opening the page and signing in send the same empty request message; only the type
            // differs.
            case (int)FunLiPackage.S_C_QIAODAO_VIEW://请求打开页面
            case (int)FunLiPackage.S_C_QIAODAO_CHECK://点击签到
                {
                    Msg_C_S_FuLi_QiaoDao_LingQu info = new Msg_C_S_FuLi_QiaoDao_LingQu();
                    Global.SendLuaMsg(SYSTEM, type, info);
                }
                break;
            case (int)FunLiPackage.S_C_QIAODAO_AWARDS://领取签到奖励
                {
                    // A negative index is logged as an error, and the request is still sent.
                    if (index < 0)
                    {
                        Debug.LogError("签到奖励领取位置不对");
                    }
                    Msg_C_S_FuLi_QiaoDao_LingQu info = new Msg_C_S_FuLi_QiaoDao_LingQu();
                    info.nIndex = index;
                    Global.SendLuaMsg(SYSTEM, type, info);
                }
                break;
        }
    }
    /// <summary>
    /// 初始化函数，做为面权控制器的时候会使用
    /// </summary>
    /// <param name="param"></param>
    public override void Init(object param)
    {
        // The collider is cached once. The reply handler uses it to toggle the button, so this
        // must run before a reply is processed.
        if (Btn_CheckBoxcoliider == null)
        {
            Btn_CheckBoxcoliider = Btn_Check.GetComponent<BoxCollider>();
        }
        Show();
    }
    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        ISFrist = true;
        // Activating the object first runs OnEnable if it was inactive, so the listeners are
        // registered before the request is sent.
        gameObject.SetActive(true);
        HideAll();
        Loading.SetActive(true);
        NetMessage((int)FunLiPackage.S_C_QIAODAO_VIEW);
    }
    public void Init(Msg_S_C_QiaoDao_View Datatemp)
    {
        // The grid component is looked up on the first reply and reused after that.
        if (ItemPartentGrid == null)
        {
            ItemPartentGrid = ItemPartent.GetComponent<UIGrid>();
        }
        this.Datatemp = Datatemp;

        Init();
        // If the texture is already loaded, this reply hides the overlay; otherwise "Net" tells
        // LoadDone to do it.
        if (loadingname == "BG")
        {
            Loading.SetActive(false);
        }
        else
        {
            loadingname = "Net";
        }
    }
    private void Init()
    {
        // A null reply is swapped for an empty message and rows past its list length are hidden;
        // the button and the day count are then left as they were.
        if (Datatemp == null)
        {
            Datatemp = new Msg_S_C_QiaoDao_View();
            HideItem();
            return;
        }
        //成就列表
        ItemInit();
        //成就按钮
        if (Datatemp.bState == false)
        {
            // When bState is false, the button is active and shows its effect; when true, the
            // button is greyed and its collider is disabled, so clicks no longer reach
            // BtnCheckClick.
            Btn_Check.normalSprite = "button_1";
            Btn_CheckLabel.text = "签 到";
            Btn_CheckEffect.SetActive(true);
            Btn_CheckBoxcoliider.enabled = true;

        }
        else
        {
            Btn_Check.normalSprite = "button_3";
            Btn_CheckLabel.text = "已签到";
            Btn_CheckEffect.SetActive(false);
            // After either branch, the total-days label is written with NGUI colour tags, so 12
            // days shows the count in green followed by the unit in white.
            Btn_CheckBoxcoliider.enabled = false;
        }
        //显示签到天数
        CheckDaySumLabel.text = "[00FF00FF]" + Datatemp.nCount + " [ffffff]天";
    }
    //成就内容的初始化
    private void ItemInit()
    {
        CreateItem();
        for (int i = 0; i < Datatemp.listLimit.Count; i++)
        {
            // Positions are 1-based and come back through GetAward as the claim index.
            Itemstemp[i].Init(Datatemp.listLimit[i], i + 1, this);
        }
        HideItem();
        if (ISFrist)
        {
            ISFrist = false;
            CancelInvoke("ItemRecover");
            // CancelInvoke drops any pending reset, so only one ItemRecover runs, 0.1 s after this
            // reply.
            Invoke("ItemRecover", 0.1f);
        }
    }
    private void CreateItem()
    {
        // Only the shortfall is instantiated, and the grid is enabled only when rows were added;
        // the fund panel instead enables it on every reply.
        if (Datatemp.listLimit.Count > Itemstemp.Count)
        {
            for (int i = Itemstemp.Count; i < Datatemp.listLimit.Count; i++)
            {
                GameObject go = GameObject.Instantiate(ItemPrefab) as GameObject;
                go.transform.SetParent(ItemPartent);
                go.transform.localScale = Vector3.one;
                Itemstemp.Add(go.GetComponent<WelfareSystem_MouthcheckSystem_Item>());
            }
            ItemPartentGrid.enabled = true;
        }
    }
    private void HideItem()
    {
        for (int i = Datatemp.listLimit.Count; i < Itemstemp.Count; i++)
        {
            Itemstemp[i].ActiveStateUpdate(false);
        }
    }
    private void ItemRecover()
    {
        // A press and release on the drag view, followed by setting the scrollbar to 0, moves the
        // list back to the scrollbar's start.
        dragscrollview.OnPress(true);
        dragscrollview.OnPress(false);
        scrollbar.value = 0;
    }
    //隐藏
    private void Hide()
    {
        gameObject.SetActive(false);
    }
    //成就页面全部隐藏
    private void HideAll()
    {
        // An empty message replaces the old data, so HideItem hides pooled rows past its list
        // length, and the day label is cleared.
        Datatemp = new Msg_S_C_QiaoDao_View();
        HideItem();
        CheckDaySumLabel.text = string.Empty;
    }
    /// <summary>
    /// 成就按钮点击
    /// </summary>
    public void BtnCheckClick()
    {
        Global.OpenCloseSound();
        // bState is checked here as well as through the disabled collider, so a click sends the
        // sign-in only while it is still false.
        if (!Datatemp.bState)
        {
            NetMessage((int)FunLiPackage.S_C_QIAODAO_CHECK);
        }
    }
    //领取奖励
    public void GetAward(int index)
    {
        Global.OpenCloseSound();
        NetMessage((int)FunLiPackage.S_C_QIAODAO_AWARDS, index);
    }
    //左键
    public void NorMalItemClick(object param)
    {
        // The whole handler runs inside a try whose catch discards any exception from the cast or
        // from opening the tip.
        try
        {
            Global.OpenCloseSound();
            // param is expected to be the clicked reward slot, and the tip also gets whether that
            // slot's Lock object is active.
            NormalItemStruct temp = (NormalItemStruct)param;
            ItemTipPanel.Instance.Init(null, temp.id, string.Empty, true, true, -1, temp.Lock.activeInHierarchy);
        }
        catch { }
    }
}
