/*
 * Drives a purchasable fund panel. Init(object) caches the buy button's parts and calls Show,
 * which clears the view, shows the loading overlay and requests the fund view. The reply arrives
 * through MsgRecive, and Init(Msg_S_C_Fund_View) then fills the rows, the remaining-count label
 * and the buy button. Awake starts loading the title texture once, and LoadingFinishName records
 * whether the texture or the reply finished first, so whichever arrives second hides the overlay.
 * Rows call Btn_AwardGetClick with their 1-based position, and that position is sent as the claim
 * index.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using AFEngine;
using FenteRia;
using ProtoBuf;
using FuLiPackageMsg;
using Data.ActivityDataBase;
using System;
using DG.Tweening;

public class WelfareSystem_FinancingSystem : CustomBehavior
{
    /// <summary>
    /// Holds the last server reply; the buy handler reads its flags and the row hiding reads its
    /// list length.
    /// </summary>
    private FuLiPackageMsg.Msg_S_C_Fund_View Datatemp;
    public GameObject Loading;// 加载中
    public GameObject ALL;//加载完成
    public UILabel HaveLabel;
    public GameObject BtnEffect;
    public UIButton BtnBuy;
    private UISprite BtnBuySprite;
    private BoxCollider BtnBuyColiider;
    public UILabel BtnBuyLabel;
    public UITexture TitleTexture;
    public GameObject ItemPrefab;
    public Transform ItemPartent;
    private UIGrid ItemPartentGrid;
    public UISlider ItemSlider;
    public UIDragScrollView ItemDragScrollview;
    /// <summary>
    /// Pool of row components; it only grows, and rows past the current list length are hidden
    /// instead of destroyed.
    /// </summary>
    private List<WelfareSystem_FinancingSystem_Item> Items = new List<WelfareSystem_FinancingSystem_Item>();
    /// <summary>
    /// Show sets this and the first reply clears it, so the scroll reset runs once per Show.
    /// </summary>
    private bool ISFrist;
    private const string SYSTEM = "FuLi";
    /// <summary>
    /// Holds "BG" once the texture is in, or "Net" if the reply came first. It is never reset, so
    /// after the texture has loaded once, every later reply hides the overlay itself.
    /// </summary>
    private string LoadingFinishName;
    private void Awake()
    {
        string bg = "data/subassembly/wel_yuanbao_pic.png";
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
                TitleTexture.mainTexture = temp;
                // A "Net" marker means the reply is already in and was waiting on the texture, so
                // this finishes loading and the overlay can go.
                if (LoadingFinishName == "Net")
                {
                    Loading.SetActive(false);
                }
                LoadingFinishName = "BG";
                temp = null;
            }
            _temp = null;
        }
    }
    /// <summary>
    /// The listener exists only while the panel is enabled, so replies that reach a disabled panel
    /// are not handled.
    /// </summary>
    void OnEnable()
    {
        MsgDispatch.AddListener<object>(WndMsgID.WND_MSG_ID_NETWORK, MsgRecive);
    }
    private void MsgRecive(object param)
    {
        Dictionary<object, object> Msgparam = (Dictionary<object, object>)param;
        int windowid = (int)Msgparam[Network_Common_Msg_Key.windowid];
        int talkid = (int)Msgparam[Network_Common_Msg_Key.talkid];
        Stream s = (Stream)Msgparam[Network_Common_Msg_Key.msg];
        // Only window 10027 with talk id 41 is handled; any other network message is ignored.
        if (windowid == 10027)//后台内容
        {
            switch (talkid)
            {
                case 41:
                    {
                        Msg_S_C_Fund_View temp = Global.ProtoDeserialize<Msg_S_C_Fund_View>(s);
                        this.Init(temp);
                    }
                    break;
            }
        }
    }
    public void NetMessage(int type, int index = -1)
    {
        switch (type)
        {
            // The view request and the purchase share one body, which sends an empty request
            // message with no index.
            case (int)FunLiPackage.S_C_FUND_VIEW://请求打开页面
            case (int)FunLiPackage.S_C_FUND_LINGQU://领取元宝
                {
                    Msg_C_S_FuLi_Fund_LingQu info = new Msg_C_S_FuLi_Fund_LingQu();
                    Global.SendLuaMsg(SYSTEM, type, info);
                }
                break;
            case (int)FunLiPackage.S_C_FUND_AWARDS://领取奖励
                {
                    Msg_C_S_FuLi_Fund_LingQu info = new Msg_C_S_FuLi_Fund_LingQu();
                    // index is the row's 1-based position from ItemInit; callers that leave it out
                    // send -1.
                    info.nIndex = index;
                    Global.SendLuaMsg(SYSTEM, type, info);
                }
                break;
        }
    }
    void OnDisable()
    {
        MsgDispatch.RemoveListener<object>(WndMsgID.WND_MSG_ID_NETWORK, MsgRecive);
    }
    public override void Init(object param)
    {
        // The reply-handling Init uses these cached parts, so this must run before a reply is
        // processed.
        BtnBuyColiider = BtnBuy.GetComponent<BoxCollider>();
        BtnBuySprite = BtnBuy.GetComponent<UISprite>();
        Show();
    }
    public void Show()
    {
        ISFrist = true;
        // Activating the object first runs OnEnable if it was inactive, so the listener is in
        // place before the request is sent.
        gameObject.SetActive(true);
        HideAll();
        Loading.SetActive(true);
        NetMessage((int)FunLiPackage.S_C_FUND_VIEW);
    }
    public void Init(Msg_S_C_Fund_View Datatemp)
    {
        // The grid component is looked up on the first reply and reused after that.
        if (ItemPartentGrid == null)
        {
            ItemPartentGrid = ItemPartent.GetComponent<UIGrid>();
        }
        this.Datatemp = Datatemp;
        ALL.SetActive(true);
        ItemInit();
        // Uses NGUI colour tags: a count of 5 renders in red, followed by the unit in white.
        HaveLabel.text = "[ff0000]" + Datatemp.nRemainCount + "[ffffff]份";
        // If the texture is already in, this reply is the last piece and hides the overlay;
        // otherwise it leaves a "Net" marker for LoadDone.
        if (LoadingFinishName == "BG")
        {
            Loading.SetActive(false);
        }
        else
        {
            LoadingFinishName = "Net";
        }


        // 打开按钮特效
        BtnEffect.SetActive(Datatemp.bFlag == "E");
        //购买
        if (Datatemp.bFlag == "E")
        {
            BtnBuyLabel.text = "购买理财";
            BtnBuySprite.spriteName = "button_1";
            BtnBuyColiider.enabled = true;
        }
        //已经购买
        else if (Datatemp.bFlag == "O")
        {
            BtnBuySprite.spriteName = "button_3";

            BtnBuyLabel.text = "已购买";
            BtnBuyColiider.enabled = false;
        }
        //打开按钮被禁用
        else
        {
            // Any flag other than "E" or "O", including "D", leaves the button clickable with the
            // purchase label; Btn_BuyClick then decides what to show.
            BtnBuyLabel.text = "购买理财";
            BtnBuySprite.spriteName = "button_1";
            BtnBuyColiider.enabled = true;
        }

    }
    //成就内容的初始化
    private void ItemInit()
    {
        // With no reply data, an empty message takes its place and pooled rows past its list
        // length are hidden.
        if (Datatemp == null)
        {
            Datatemp = new Msg_S_C_Fund_View();
            ItemHide();
            return;
        }
        CreateItem();
        for (int i = 0; i < Datatemp.listLimit.Count; i++)
        {
            // Positions are 1-based, so the first entry gets 1, and that value comes back through
            // Btn_AwardGetClick as the claim index.
            Items[i].Init(Datatemp.listLimit[i], i + 1, this);
        }
        // Example: after a reply of 5 entries and then one of 3, rows 3 and 4 are hidden and kept
        // for reuse.
        ItemHide();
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
        // Only the shortfall is instantiated: with 3 rows pooled and 5 entries, indices 3 and 4
        // are created.
        if (Datatemp.listLimit.Count > Items.Count)
        {
            for (int i = Items.Count; i < Datatemp.listLimit.Count; i++)
            {
                GameObject go = GameObject.Instantiate(ItemPrefab) as GameObject;
                go.transform.SetParent(ItemPartent);
                go.transform.localScale = Vector3.one;
                Items.Add(go.GetComponent<WelfareSystem_FinancingSystem_Item>());
            }
        }
        // The grid component is re-enabled on every reply, whether or not any rows were added.
        ItemPartentGrid.enabled = true;
    }
    private void ItemHide()
    {
        for (int i = Datatemp.listLimit.Count; i < Items.Count; i++)
        {
            Items[i].ActiveStateUpdate(false);
        }
    }
    private void ItemRecover()
    {
        // A press and release on the drag view, followed by setting the slider to 0, moves the
        // list back to the slider's start.
        ItemDragScrollview.OnPress(true);
        ItemDragScrollview.OnPress(false);
        ItemSlider.value = 0;
    }
    //隐藏
    private void Hide()
    {
        gameObject.SetActive(false);
    }
    //成就页面全部隐藏
    private void HideAll()
    {
        // A fresh message replaces the old data, so ItemHide hides pooled rows past its list
        // length, and clicks read this empty message's flags until a reply arrives.
        Datatemp = new Msg_S_C_Fund_View();
        ItemHide();
        HaveLabel.text = string.Empty;
        BtnEffect.SetActive(false);
    }
    public void Btn_BuyClick()
    {
        Global.OpenCloseSound();
        //可以购买
        if (Datatemp.bFlag == "E")
        {
            // With vCoin below 3000, the recharge prompt opens instead of the purchase; at 3000 or
            // more, the purchase request is sent.
            if (Global.mInterClient.mMainCharacter.mVCoin < 3000)
            {
                RmbBuy();
                return;
            }
            NetMessage((int)FunLiPackage.S_C_FUND_LINGQU);
        }
        else if (Datatemp.bFlag == "D")
        {
            // For "D", a remaining count above 0 shows the VIP alert and a count of 0 shows the
            // sold-out alert; "O" and other flags do nothing on click.
            if (Datatemp.nRemainCount > 0)
            {
                Global.Alert("需要VIP1才能开启！");
            }
            else
            {
                Global.Alert("超值理财已售罄");
            }
        }
    }
    public void Btn_AwardGetClick(int index)
    {
        Global.OpenCloseSound();
        // index is the 1-based row position passed up from the row's own click handler.
        NetMessage((int)FunLiPackage.S_C_FUND_AWARDS, index);
    }
    private void RmbBuy()
    {
        ConfirmWindowParam param = new ConfirmWindowParam();
        param.text = "很抱歉,您的元宝不足[-]";
        // The confirm window calls the bool overload with the player's choice.
        param.clickbutton = RmbBuy;
        param.needSelelctTipControl = false;
        param.enterTitle = "充值";
        param.selectKey = "WelfareSystem_FinancingSystemBuy";
        MsgDispatch.SendMsg(WndMsgID.WND_MSG_ASY_CONFIRM_WINDOW, param, false); ;
    }
    private void RmbBuy(bool state)
    {
        // Only a confirming choice opens the recharge menu; cancelling does nothing.
        if (state)
        {
            UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("开服活动", null, "充值"));
        }
    }
}
