/*
 * Drives the level reward panel with a request-and-reply pattern. Init(object) calls Show, which
 * clears the rows, shows the loading overlay and sends the list request. The reply comes through
 * MsgRecive into Init(Msg_S_C_LevelFuLi_Send_Item), which builds or reuses rows and fills them.
 * The title texture from Awake and the reply each mark loadingname when they finish, so whichever
 * arrives second hides the overlay. Rows call GetAward with their 1-based position, and item
 * clicks broadcast by reward slots open an item tip while the panel is enabled.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using AFEngine;
using FenteRia;
using ProtoBuf;
using System;
using FuLiPackageMsg;
using Data.ItemDataBase;
using Team;
public class WelfareSystem_LevelAwardSystem : CustomBehavior
{
    private FuLiPackageMsg.Msg_S_C_LevelFuLi_Send_Item Datatemp;
    public GameObject Loading;// 加载中
    public GameObject All;
    public UITexture Title;
    public GameObject ItemPrefab;
    public Transform ItemPartent;
    /// <summary>
    /// Row pool; it only grows, and rows past the current list length are hidden rather than
    /// destroyed.
    /// </summary>
    private List<WelfareSystem_LevelAwardSystem_Item> Itemstemp = new List<WelfareSystem_LevelAwardSystem_Item>();
    private const string SYSTEM = "FuLi";
    private bool ISFrist;
    /// <summary>
    /// Holds "BG" once the texture is in, or "Net" if the reply came first. It is never reset, so
    /// after the texture has loaded once, later replies hide the overlay themselves.
    /// </summary>
    private string loadingname;
    void Awake()
    {
        //加载图片
        string bg = "data/subassembly/dengji_bg.png";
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
                // Here the content root becomes visible when the texture arrives, not when the
                // reply does.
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
        // Both listeners exist only while the panel is enabled.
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
        // Only window 10027 with talk id 61 is handled; other messages are ignored.
        if (windowid == 10027)//后台内容
        {
            switch (talkid)
            {
                case 61:
                    {
                        Msg_S_C_LevelFuLi_Send_Item temp = Global.ProtoDeserialize<Msg_S_C_LevelFuLi_Send_Item>(s);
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
            // This case carries the claim, with the row's 1-based index in nIndex; the page
            // request below sends the same message type with no index.
            case (int)FunLiPackage.S_C_LEVEL_FULI_VIEW://领取奖励
                {
                    Msg_C_S_Level_FuLi_LingQu info = new Msg_C_S_Level_FuLi_LingQu();
                    info.nIndex = index;
                    Global.SendLuaMsg(SYSTEM, type, info);
                }
                break;
            case (int)FunLiPackage.S_C_LEVEL_FULI_LIST://请求打开页面
                {
                    Msg_C_S_Level_FuLi_LingQu info = new Msg_C_S_Level_FuLi_LingQu();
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
        Show();
    }
    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        ISFrist = true;
        // Activating the object first runs OnEnable if it was inactive, so both listeners are
        // registered before the request goes out.
        gameObject.SetActive(true);
        HideAll();
        Loading.SetActive(true);
        NetMessage((int)FunLiPackage.S_C_LEVEL_FULI_LIST);
    }
    public void Init(Msg_S_C_LevelFuLi_Send_Item Datatemp)
    {
        this.Datatemp = Datatemp;

        Init();
        // Rows are filled before the overlay check. If the texture is already loaded, this reply
        // hides the overlay; otherwise it leaves "Net" for LoadDone.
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
        // A null reply is swapped for an empty message, and rows past its list length are hidden.
        if (Datatemp == null)
        {
            Datatemp = new Msg_S_C_LevelFuLi_Send_Item();
            HideItem();
            return;
        }
        //成就列表
        ItemInit();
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
        }
    }
    private void CreateItem()
    {
        if (Datatemp.listLimit.Count > Itemstemp.Count)
        {
            for (int i = Itemstemp.Count; i < Datatemp.listLimit.Count; i++)
            {
                GameObject go = GameObject.Instantiate(ItemPrefab) as GameObject;
                go.transform.SetParent(ItemPartent);
                go.transform.localScale = Vector3.one;
                Itemstemp.Add(go.GetComponent<WelfareSystem_LevelAwardSystem_Item>());
                // New rows are placed by hand 108 units apart, so index 0 sits at y 0 and index 3
                // at y -324; rows that already exist keep their positions.
                go.transform.localPosition = new Vector3(0, -108 * i, 0);
            }
        }
    }
    private void HideItem()
    {
        for (int i = Datatemp.listLimit.Count; i < Itemstemp.Count; i++)
        {
            Itemstemp[i].ActiveStateUpdate(false);
        }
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
        // length.
        Datatemp = new Msg_S_C_LevelFuLi_Send_Item();
        HideItem();
    }
    //领取奖励
    public void GetAward(int index)
    {
        Global.OpenCloseSound();
        NetMessage((int)FunLiPackage.S_C_LEVEL_FULI_VIEW, index);
    }
    //左键
    public void NorMalItemClick(object param)
    {
        // The whole handler runs inside a try whose catch discards any exception from the cast or
        // from opening the tip.
        try
        {
            Global.OpenCloseSound();
            // param is expected to be the clicked reward slot; the tip also gets whether its Lock
            // object is active, and the rows switch that object on for bound items.
            NormalItemStruct temp = (NormalItemStruct)param;
            ItemTipPanel.Instance.Init(null, temp.id, string.Empty, true, true, -1, temp.Lock.activeInHierarchy);
        }
        catch { }
    }
}
