/*
 * Drives the seven-day login reward panel. Init(object) caches the claim button's sprite and
 * collider, then calls Show, which hides the content, shows Loading, wires the day buttons once
 * and sends request 500. The server answers on talk id 51 of the welfare window. Init(view) stores
 * that view, picks a day and draws it through SelectInit. The day-button textures load from Awake
 * at the same time, and loadingname decides which of the two arrivals hides Loading. Listeners
 * exist only while the object is enabled, and a claim goes out as request 502 with a one-based day
 * number.
 */
using UnityEngine;
using System.Collections.Generic;
using AFEngine;

public class WelfareSystem_7DaySystem : CustomBehavior
{
    /// <summary>
    /// 全部物件
    /// </summary>
    public GameObject All;
    /// <summary>
    /// 加载界面
    /// </summary>
    public GameObject Loading;
    /// <summary>
    /// 天数按钮
    /// </summary>
    public GameObject[] SevenDays;
    /// <summary>
    /// 天数按钮选中分割线
    /// </summary>
    public GameObject[] SevenDaySelectMark;
    /// <summary>
    /// 当前天数对应的奖励物品
    /// </summary>
    public NormalItemStruct[] AwardItems;
    /// <summary>
    /// 每个物品的父级
    /// </summary>
    public Transform Items;
    /// <summary>
    /// 当天领取奖励
    /// </summary>
    public UIButton Btn_GetAward;
    UISprite Btn_GetAwardsprite;
    BoxCollider Btn_GetAwardBoxcoliider;
    /// <summary>
    /// 当天领取奖励标签
    /// </summary>
    public UILabel Btn_getAwardLabel;
    public GameObject Btn_AwardEffect;
    public UISlider Slider;
    public UITexture[] BtnTextures;

    /// <summary>
    /// 每天的间距
    /// </summary>
    float DayWigth = 206f;
    /// <summary>
    /// 当前显示天
    /// </summary>
    public int CurSelectIndex=0;
    /// <summary>
    /// Reset to true on every Show and again in Init(view) just before it is tested, so each
    /// incoming view runs the full Init() and reselects a day.
    /// </summary>
    bool ISFrist = true;

    const string SYSTEM = "FuLi";
    /// <summary>
    /// Loads one texture per BtnTextures slot, numbering the files from 1 and passing the array
    /// index as the callback parameter so LoadDone knows which slot to fill. For example, i = 0
    /// loads login_pic_d1.png into BtnTextures[0].
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < BtnTextures.Length; i++)
        {
            string url = "data/subassembly/login_pic_d" + (i+1)+".png";
            Global.netload.LoadData(url, LoadDone, i);
        }
    }
    /// <summary>
    /// Null bytes or a failed conversion leave that button's texture unchanged.
    /// </summary>
    void LoadDone(object retValue,object param)
    {
        byte[] bytes = (byte[])retValue;

        if (bytes != null)
        {
            Texture2D texture = Global.byte2texture(bytes);
            if (texture != null)
            {
                if(param!=null)
                    BtnTextures[(int)param].mainTexture = texture;
                // Loading is hidden only when the last texture arrives after the server view has
                // already set loadingname to "Net". The last texture marks "BG" in either case, so
                // that Init(view) hides it on this and every later opening.
                if ((int)param == BtnTextures.Length-1)
                {
                    if (loadingname=="Net")
                    {
                        Loading.SetActive(false);
                    }
                    loadingname = "BG";
                }
                texture = null;
            }

            bytes = null;
        }
    }
    void OnEnable()
    {
        // Added here and removed in OnDisable, so server replies and item-tip requests are handled
        // only while the panel is active.
        AFEngine.MsgDispatch.AddListener((int)CommandID.SCUI_COMMAND_TALK, MsgRecive);
        MsgDispatch.AddListener((int)Command.SHOW_ITEMTIPPANEL, NorMalItemClick);
    }

    /// <summary>
    /// The payload is a dictionary with windowid, talkid and msg keys. Only talk id 51 for the
    /// welfare window is read, and its stream is deserialized into the seven-day view.
    /// </summary>
    void MsgRecive(object param)
    {
        Dictionary<object, object> recvdata = (Dictionary<object, object>)param;
        int windowid = (int)recvdata["windowid"];
        int talkid = (int)recvdata["talkid"];
        System.IO.Stream stream = (System.IO.Stream)recvdata["msg"];
        if (windowid == (int)WindowID.WINDOW_ID_FULI)
        {
            switch (talkid)
            {
                case 51:
                    {

                        var output = Global.ProtoDeserialize<FuLiPackageMsg.Msg_C_S_FuLi_Qrhl_View>(stream);
                        Init(output);

                    } break;
            }
        }
    }
    //发送协议
    public void NetMessage(int type, int index = -1)
    {
        // Both requests use the same message type. 500 sends it empty to ask for the current view,
        // and 502 sets nIndex to the one-based day being claimed. Any other type sends nothing.
        switch (type)
        {
            case 500:
                FuLiPackageMsg.Msg_C_S_FuLi_Qrhl_LingQu input = new FuLiPackageMsg.Msg_C_S_FuLi_Qrhl_LingQu();
                Global.SendLuaMsg(SYSTEM, type, input);
                break;
            case 502:
                FuLiPackageMsg.Msg_C_S_FuLi_Qrhl_LingQu output = new FuLiPackageMsg.Msg_C_S_FuLi_Qrhl_LingQu();
                output.nIndex = index;
                Global.SendLuaMsg(SYSTEM, type, output);
                break;
        }
    }

    void OnDisable()
    {
        AFEngine.MsgDispatch.RemoveListener((int)CommandID.SCUI_COMMAND_TALK, MsgRecive);
        MsgDispatch.RemoveListener((int)Command.SHOW_ITEMTIPPANEL, NorMalItemClick);
    }


    public override void Init(object param)
    {
        // SelectInit uses these cached components, so this must run before any view is drawn.
        Btn_GetAwardBoxcoliider = Btn_GetAward.GetComponent<BoxCollider>();
        Btn_GetAwardsprite = Btn_GetAward.GetComponent<UISprite>();
        Show();
    }

    /// <summary>
    /// Guards BtnClickInit so the click handlers are attached only on the first Show.
    /// </summary>
    bool Btnclickinit=false;
    //按钮（勾选天数按钮）监听
    void BtnClickInit()
    {
        Btnclickinit = true;
        for (int i = 0; i < SevenDays.Length; i++)
        {
            // Each day entry needs a child named Btn. ItemClick later parses the name of that
            // child's parent as the day number.
            GameObject Item = SevenDays[i].transform.Find("Btn").gameObject;//每个按钮
            UIEventListener.Get(Item).onClick = ItemClick;
        }

    }
    /// <summary>
    /// Shared by LoadDone and Init(view). It is null until either one arrives, "Net" when the view
    /// came first and Loading still waits for the textures, and "BG" once the last texture has
    /// loaded.
    /// </summary>
    string loadingname;
    public void Show()
    {
        // The content stays hidden behind Loading until the reply to request 500 reaches
        // Init(view).
        All.SetActive(false);
        Loading.SetActive(true);
        if (!Btnclickinit)
        {
            BtnClickInit();
        }
        ISFrist = true;
        gameObject.SetActive(true);

        NetMessage(500);

       
    }
    public void Init(FuLiPackageMsg.Msg_C_S_FuLi_Qrhl_View Datatemp)
    {
        // If the textures have already finished, Loading can go now. Otherwise "Net" leaves the
        // job to the last texture's callback.
        if (loadingname == "BG")
        {
            Loading.SetActive(false);
        }
        else
        {
            loadingname = "Net";
        }
        this.Datatemp = Datatemp;
        All.SetActive(true);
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
    FuLiPackageMsg.Msg_C_S_FuLi_Qrhl_View Datatemp;
    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        // Chooses the first day whose strBtn is not "O" (claimed). For example, with days 1 and 2
        // claimed, the index becomes 2. If every day is claimed, CurSelectIndex keeps its previous
        // value.
        for (int i = 0; i < Datatemp.listDay.Count; i++)
        {
            if (Datatemp.listDay[i].strBtn == "O")
            {
                continue;
            }
            else
            {
                CurSelectIndex = i;
                break;
            }
        }
        // After drawing the day, the slider scrolls toward it. Index 2 gives 2 × 206 / (206 × 3.5
        // − 20) = 412 / 701 ≈ 0.59.
        SelectInit();
        //设置滚动条初始位置.
        Slider.value = CurSelectIndex * DayWigth / (DayWigth * 3.5f-20);
    }
    //对应天数内容初始化
    void SelectInit()
    {
        if (Datatemp == null)
            return;
        // Centres the reward row by its item count, from x = 188 for one item down to −94 for
        // seven. Other counts leave the row where it was.
        switch (Datatemp.listDay[CurSelectIndex].listLimit.Count) 
        {
            case 1:
                Items.transform.localPosition = new Vector3(188f, 0f, 0f);
                break;
            case 2:
                Items.transform.localPosition = new Vector3(142f, 0f, 0f);
                break;
            case 3:
                Items.transform.localPosition = new Vector3(94f, 0f, 0f);
                break;
            case 4:
                Items.transform.localPosition = new Vector3(48f, 0f, 0f);
                break;
            case 5:
                Items.transform.localPosition = Vector3.zero;
                break;
            case 6:
                Items.transform.localPosition = new Vector3(-45f, 0f, 0f);
                break;
            case 7:
                Items.transform.localPosition = new Vector3(-94f, 0f, 0f);
                break;
        }
        // The day's reward list must not be longer than AwardItems. Each shown slot gets an id and
        // a count, and its Lock is shown when bBind is 1. The next loop switches off the unused
        // slots.
        for (int i = 0; i < Datatemp.listDay[CurSelectIndex].listLimit.Count; i++)
        {
            AwardItems[i].init(Datatemp.listDay[CurSelectIndex].listLimit[i].nId, Datatemp.listDay[CurSelectIndex].listLimit[i].nNum);
            AwardItems[i].Lock.SetActive(Datatemp.listDay[CurSelectIndex].listLimit[i].bBind==1);
        }
        for (int i = Datatemp.listDay[CurSelectIndex].listLimit.Count; i < AwardItems.Length; i++)
        {
            AwardItems[i].ItemActiveStatusUpdate(false);
        }

        SelectMarkInit();
        // "E" and "D" both keep the button clickable, and "E" also shows the glow effect. "O"
        // greys the button out, labels it as claimed and disables its collider. Any other value
        // leaves the button as the previously shown day set it.
        if (Datatemp.listDay[CurSelectIndex].strBtn == "E")
        {
            Btn_AwardEffect.SetActive(true);
            Btn_GetAwardsprite.spriteName = "button_1";
            Btn_getAwardLabel.text = "领取奖励";
            Btn_GetAwardBoxcoliider.enabled = true;

        }
        else if (Datatemp.listDay[CurSelectIndex].strBtn == "D")
        {
            Btn_AwardEffect.SetActive(false);
            Btn_GetAwardsprite.spriteName = "button_1";
            Btn_getAwardLabel.text = "领取奖励";
            Btn_GetAwardBoxcoliider.enabled = true;
        }
        else if (Datatemp.listDay[CurSelectIndex].strBtn == "O")
        {
            Btn_AwardEffect.SetActive(false);
            Btn_GetAwardsprite.spriteName = "button_3";
            Btn_getAwardLabel.text = "已领取";
            Btn_GetAwardBoxcoliider.enabled = false;
        }
    }
    //天数标记选中初始化
    void SelectMarkInit()
    {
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
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// 天数按钮选中
    /// </summary>
    public void ItemClick(GameObject g)
    {
        Global.OpenCloseSound();
        // The button's parent is named with the one-based day, so "3" selects index 2. Clicking
        // the day that is already selected does nothing.
        int index = int.Parse(g.transform.parent.name);
        if (index - 1 != CurSelectIndex)
        {
            SevenDaySelectMark[CurSelectIndex].SetActive(false);
            CurSelectIndex = index - 1;
            SevenDaySelectMark[CurSelectIndex].SetActive(true);
            SelectInit();
        }
    }
    /// <summary>
    /// 按钮领取奖励
    /// </summary>
    public void Btn_AwardGetClick()
    {
        if (Datatemp == null)
            return;
        Global.OpenCloseSound();
        // Only "E" sends the claim. "D" shows a not-yet-available alert, and "O" falls through
        // without action.
        if (Datatemp.listDay[CurSelectIndex].strBtn == "E")
        {
            NetMessage(502, CurSelectIndex + 1);
        }
        else if (Datatemp.listDay[CurSelectIndex].strBtn == "D")
        {
            Global.Alert("未到领取时间");
        }

    }
    /// <summary>
    /// 查看奖励弹窗
    /// </summary>
    public void NorMalItemClick(object param)
    {
        // Failures such as a param that is not a NormalItemStruct are swallowed, and no tip opens.
        // The visibility of the item's Lock is passed as the last argument.
        try
        {
            Global.OpenCloseSound();
            var itemdata = (NormalItemStruct)param;
            ItemTipPanel.Instance.Init(null, itemdata.id, string.Empty, true, true, -1, itemdata.Lock.activeInHierarchy);
        }
        catch 
        { }
    }
}
