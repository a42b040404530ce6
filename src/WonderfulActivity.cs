/*
 * Shows a two-column activity window: the left column holds one button per activity title sent by
 * the server, and the right column shows the selected activity. Start asks for all titles, and the
 * first title reply selects the first button. Each button click sends the activity type to the
 * server and clears the right side through initInfo. Replies come back through SetData, which is
 * keyed by windowid and talkid and fills the matching frame from a deserialized message stream.
 * Shared fields pass state between calls: timer is counted down by Update, shopTime and money
 * drive the secret-shop refresh countdown, and actType and mKillInfo are read again by later
 * button handlers.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AFEngine;
using DG.Tweening;

public class WonderfulActivity : MonoBehaviour 
{
    //左侧btn预制
    public GameObject btnPre;
    /// <summary>
    /// Parent grid for the left-column activity buttons; btnScript holds their BtnInfo components
    /// in display order.
    /// </summary>
    public UIGrid btnGrid;
    /// <summary>
    /// The currently selected left button; OnClickLeftBtn ignores a second click on it, so the same
    /// activity is not requested twice.
    /// </summary>
    BtnInfo bt;
    /// <summary>
    /// Activity type of the selected button; it is passed to grade rows and sent again when a loop
    /// reward is claimed.
    /// </summary>
    int actType;
    /// <summary>
    /// Raised when type 5 is clicked, so that the next luck-round info reply clears the old draw
    /// log before it fills the panel.
    /// </summary>
    bool isClickBtn = false;
    //右侧各部分界面
    public GameObject[] frame;
    //右侧上部各部分状态
    public GameObject mSp;
    public UITexture bgTex;
    public UILabel time;
    public UILabel yuanbao;
    public UISprite help;
    //级冲活动
    public UIGrid itemGridVertical;
    //限时抢购、个人秘宝
    public UIGrid itemGridHorizontal;
    //个人成就、战力排名
    public UIGrid rankingItemGridVertical;
    //藏宝阁
    public UIGrid secreGrid;

    /// <summary>
    /// Scroll panels switched on per activity: index 0 for grade rows, 1 for limit-shop rows and 2
    /// for both the secret shop and the ranking list.
    /// </summary>
    public GameObject[] mItemPanel;
    /// <summary>
    /// Row prefabs: index 0 for grade, 1 for limit shop, 2 for ranking and 3 for secret shop.
    /// </summary>
    public GameObject[] itemPre;
    //底部
    public GameObject downBG;
    public UILabel downLeftLab;
    public UILabel downRightLab;
    public UILabel downBtnLab;
    public UISprite downBtnSp;
    //全民BOSS
    public UILabel time1;
    public UISprite btnbg;
    public UILabel btnLab;
    public UILabel actGuiZeLab;

    public GameObject[] bgKillTex;
    public GameObject buttonGo;
    /// <summary>
    /// Last kill-activity message; OnQianWangClick reads its nPosType and strTitle, so that handler
    /// depends on this reply having arrived first.
    /// </summary>
    WonderfulAct.Msg_S_C_Kill_Act_Info mKillInfo;

    //循环领取奖励
    public GameObject xunHuanGo;
    public UILabel canGetNum;//当前可领取次数
    public UILabel xunBtnLab;//领取按钮字样
    public GameObject rewardLoopItemPre;
    public UIGrid loopItemGrid;
    public GameObject btnEffect;

    /// <summary>
    /// True from Start until the first non-empty title list, which then selects the first button
    /// automatically.
    /// </summary>
    bool isOpenFram = false;

    /// <summary>
    /// Help text from the last activity info, shown while the help icon is held down.
    /// </summary>
    string helpDesp = string.Empty;

    /// <summary>
    /// Seconds left in the current activity; Update decrements it once per real second, and
    /// SetData_Info and SetKillData reset it.
    /// </summary>
    int timer = 0;
    /// <summary>
    /// Seconds until the free secret-shop refresh, counted down by SerShopCountDown.
    /// </summary>
    int shopTime;
    /// <summary>
    /// Refresh cost in yuanbao; DownBtnOnClick compares it with the player's mVCoin.
    /// </summary>
    int money;
    /// <summary>
    /// Raised inside the countdown loop, so a countdown that runs out sends one refresh request.
    /// </summary>
    bool isRerequest;
    /// <summary>
    /// Editor position of buttonGo, saved in Start; SetKillData restores it before any per-image
    /// offset.
    /// </summary>
    Vector3 tempBtn;

    
    /// <summary>
    /// Rows are only created when a reply has more entries than the list; extra rows are hidden,
    /// and initInfo destroys them all on every tab switch.
    /// </summary>
    List<BtnInfo> btnScript = new List<BtnInfo>();
    List<GameObject> gradeList = new List<GameObject>();
    List<GameObject> limitList = new List<GameObject>();
    List<GameObject> secretList = new List<GameObject>();
    List<GameObject> rankList = new List<GameObject>(); 
   

    

    /// <summary>
    /// The handler is added in Awake and removed in OnDestroy, so a destroyed window gets no
    /// further server replies.
    /// </summary>
    void Awake()
    {
        MsgDispatch.AddListener(eMsgType.MSG_SERVER_MESSAGE, SetData);
    }	

	void OnDestroy () 
    {
        MsgDispatch.RemoveListener(eMsgType.MSG_SERVER_MESSAGE, SetData);
	}   

    // Use this for initialization
    void Start()
    {
        // Asks for the activity title list; the reply reaches SetData as
        // OPT_Server_Send_All_Act_Title.
        Global.SendLuaMsg<string>("WonderfulAct", WonderfulActLuaMsgID.LuaMsgID_Req_All_Act_Title, string.Empty);
        initInfo();
        btnScript.Clear();
        //销毁子节点
        NGUITools.DestroyChildren(btnGrid.transform);
        // Makes the first title reply select the first button.
        isOpenFram = true;
        // Stored after the object exists, so SetKillData can undo the offset used for the
        // beijing_jchd image.
        tempBtn = buttonGo.transform.localPosition;
    }
    /// <summary>
    /// Starts at 1 so the first Update with a positive timer writes the labels at once instead of
    /// waiting a second.
    /// </summary>
    float cTime = 1.0f;
    /// <summary>
    /// Uses unscaled time, so the countdown keeps running while the game is paused or time-scaled.
    /// </summary>
    void Update()
    {
        if (timer > 0)
        {
            cTime += Time.unscaledDeltaTime;
            if (cTime > 1.0f)
            {
                // Seconds are split into days, hours and minutes: 90061 gives 90061/3600/24 = 1
                // day, 25%24 = 1 hour and 61/60 = 1 minute. The value is shown before it is
                // decremented.
                time.text = "[ffffff]剩余时间：[-][00ff00]" + timer / 3600 / 24 + "天" + timer / 3600 % 24 + "时" + timer % 3600 / 60 + "分[-]";
                time1.text = "[ffffff]剩余时间：[-][00ff00]" + timer / 3600 / 24 + "天" + timer / 3600 % 24 + "时" + timer % 3600 / 60 + "分[-]";
                timer -= 1;
                cTime = 0;
            }
        }
        else
        {
            // Once timer reaches zero, or was never set, both labels show the ended text every
            // frame.
            time.text = "[ffffff]剩余时间：[-][00ff00]已结束[-]";
            time1.text = "[ffffff]剩余时间：[-][00ff00]已结束[-]";
        }
    }

    /// <summary>
    /// Resets the right side to empty. It runs on every tab switch, so no rows, panels or countdown
    /// from the previous activity stay visible.
    /// </summary>
    private void initInfo()
    {
        cTime = 1.0f;
        foreach (var mItem in mItemPanel)
        {
            mItem.GetComponent<UIScrollView>().ResetPosition();
            mItem.SetActive(false);
        }
        downRightLab.gameObject.SetActive(false);
        // A coroutine started by its string name can only be stopped by that name, so this ends
        // any running secret-shop countdown.
        StopCoroutine("SerShopCountDown");
        mSp.SetActive(false);
        downBG.SetActive(false);
        downBtnSp.gameObject.SetActive(false);

        // Destroys every row under each grid; the lists below are cleared to match, so the next
        // reply builds new rows.
        NGUITools.DestroyChildren(itemGridVertical.transform);
        NGUITools.DestroyChildren(itemGridHorizontal.transform);
        NGUITools.DestroyChildren(rankingItemGridVertical.transform);
        NGUITools.DestroyChildren(secreGrid.transform);
        NGUITools.DestroyChildren(loopItemGrid.transform);

        gradeList.Clear();
        limitList.Clear();
        rankList.Clear();
        secretList.Clear();
        //将右侧各部分界面初始化
        foreach (var item in frame)
        {
            item.SetActive(false);
        }
    }
    //设置界面信息
    private void SetData(object param)
    {
        // Server messages come as a dictionary: windowid picks the module, talkid picks the
        // message, and msg holds the serialized body as a Stream.
        Dictionary<object, object> dic = (Dictionary<object, object>)param;
        int label = (int)dic["windowid"];
        int type = (int)dic["talkid"];

        // Only the wonderful-activity and general-activity modules are handled; other windowid
        // values fall through with no effect.
        if (label == (int)Protocol.MODULEID_WONDERFULACTIVITY)
        {
            switch (type)
            {
                // Title list: more buttons are created only when needed, the first Count buttons
                // are updated and shown, and the rest are hidden.
                case WonderfulActLuaMsgID.OPT_Server_Send_All_Act_Title:
                    if (dic.TryGetValue("msg", out param))
                    {
                        if (param == null)
                        {
                            return;
                        }
                        WonderfulAct.Msg_S_C_Send_Act_Title_Info msg = Global.ProtoDeserialize<WonderfulAct.Msg_S_C_Send_Act_Title_Info>((Stream)param);

                        //设置左侧按钮名称
                        if (btnScript.Count < msg.titlelist.Count)
                        {
                            // Example: 3 buttons and 5 titles create 2 more; with 7 titles and 5
                            // buttons, none are created and buttons 5 and 6 are hidden below.
                            int nowCount = msg.titlelist.Count - btnScript.Count;
                            for (int i = 0; i < nowCount; i++)
                            {
                                GameObject go = Instantiate(btnPre) as GameObject;
                                go.transform.parent = btnGrid.transform;
                                go.transform.localScale = Vector3.one;
                                btnScript.Add(go.GetComponent<BtnInfo>());
                            }
                        }
                        // Reposition runs before the buttons below are shown or hidden, so it lays
                        // out the grid as it is at this point.
                        btnGrid.Reposition();
                        for (int j = 0; j < msg.titlelist.Count; j++)
                        {
                            btnScript[j].SetData(this, msg.titlelist[j].strActName, msg.titlelist[j].nActType, msg.titlelist[j].nRedPoint);
                            btnScript[j].gameObject.SetActive(true);
                        }
                        for (int j = msg.titlelist.Count; j < btnScript.Count; j++)
                        {
                            btnScript[j].gameObject.SetActive(false);
                        }
                        // With an empty list nothing is selected and isOpenFram stays true, so a
                        // later non-empty list can still select the first button.
                        if (isOpenFram && msg.titlelist.Count > 0)
                        {
                            OnClickLeftBtn(btnScript[0], msg.titlelist[0].nActType);
                            isOpenFram = false;
                        }
                        
                    }
                    break;
                // Grade activity: frame 0 with the top banner, vertical rows and a current value
                // shown in the yuanbao label.
                case WonderfulActLuaMsgID.OPT_Server_Send_Grade_Act_Info:
                    if (dic.TryGetValue("msg", out param))
                    {
                        if (param == null)
                        {
                            return;
                        }
                        // SetFram also picks the time label: frame 0 uses time, all other frames
                        // use time1.
                        SetFram(0);
                        mSp.SetActive(true);
                        mItemPanel[0].SetActive(true);
                        WonderfulAct.Msg_S_C_Grade_Act_Info msg = Global.ProtoDeserialize<WonderfulAct.Msg_S_C_Grade_Act_Info>((Stream)param);
                        SetData_Info(msg.strImage, msg.nLeftTime, msg.strHaveValue, msg.strActExp);

                        // Same row handling as the buttons: add only the missing rows, then fill
                        // the first classlist.Count rows and hide the rest.
                        if (gradeList.Count < msg.classlist.Count)
                        {
                            int nowCount = msg.classlist.Count - gradeList.Count;
                            for (int i = 0; i < nowCount; i++)
                            {
                                GameObject go = Instantiate(itemPre[0]) as GameObject;
                                go.transform.parent = itemGridVertical.transform;
                                go.transform.localScale = Vector3.one;
                                gradeList.Add(go);
                            }
                            itemGridVertical.Reposition();
                        }
                        if (gradeList.Count >= msg.classlist.Count)
                        {
                            for (int i = 0; i < msg.classlist.Count; i++)
                            {
                                // actType is the button type chosen in OnClickLeftBtn, passed to
                                // every row.
                                gradeList[i].GetComponent<ItemPreVer>().SetData(msg.classlist[i], actType);
                                gradeList[i].SetActive(true);
                            }
                            for (int i = msg.classlist.Count; i < gradeList.Count; i++)
                            {
                                gradeList[i].SetActive(false);
                            }
                        }
                    }
                    break;
                // Limit shop: frame 0, panel 1, horizontal grid; an empty string clears the
                // yuanbao label.
                case WonderfulActLuaMsgID.OPT_Server_Send_Limit_Shop_Act_Info:
                    if (dic.TryGetValue("msg", out param))
                    {
                        if (param == null)
                        {
                            return;
                        }
                        SetFram(0);
                        mSp.SetActive(true);
                        mItemPanel[1].SetActive(true);
                        WonderfulAct.Msg_S_C_Limit_Shop_Act_Info msg = Global.ProtoDeserialize<WonderfulAct.Msg_S_C_Limit_Shop_Act_Info>((Stream)param);
                        SetData_Info(msg.strImage, msg.nLeftTime, string.Empty, msg.strActExp);

                        if (limitList.Count < msg.shoplist.Count)
                        {
                            int nowCount = msg.shoplist.Count - limitList.Count;
                            for (int i = 0; i < nowCount; i++)
                            {
                                GameObject go = Instantiate(itemPre[1]) as GameObject;
                                go.transform.parent = itemGridHorizontal.transform;
                                go.transform.localScale = Vector3.one;
                                limitList.Add(go);
                            }
                            itemGridHorizontal.Reposition();
                        }
                        if (limitList.Count >= msg.shoplist.Count)
                        {
                            for (int i = 0; i < msg.shoplist.Count; i++)
                            {
                                limitList[i].GetComponent<itemBuyHor>().SetData(
                                    msg.shoplist[i].strItemName,msg.shoplist[i].nItemID, msg.shoplist[i].nCount,msg.shoplist[i].nBind,msg.shoplist[i].nMoneyType,
                                    msg.shoplist[i].nPrice,msg.shoplist[i].nOriginalPrice,msg.shoplist[i].nShopLimit,msg.shoplist[i].nPos);
                                limitList[i].SetActive(true);
                            }
                            for (int i = msg.shoplist.Count; i < limitList.Count; i++)
                            {
                                limitList[i].SetActive(false);
                            }
                        }
                    }
                    break;
                // Secret shop: frame 0, panel 2 and the bottom bar with the paid refresh button.
                case WonderfulActLuaMsgID.OPT_Server_Send_Secret_Shop_Info:
                    if (dic.TryGetValue("msg", out param))
                    {
                        if (param == null)
                        {
                            return;
                        }
                        SetFram(0);
                        mItemPanel[2].SetActive(true);
                        downBG.SetActive(true);
                        WonderfulAct.Msg_S_C_Secret_Shop_Info msg = Global.ProtoDeserialize<WonderfulAct.Msg_S_C_Secret_Shop_Info>((Stream)param);
                        SetData_Info(msg.strImage, msg.nLeftTime, string.Empty, msg.strActExp);
                        // shopTime and money are read by SerShopCountDown and DownBtnOnClick.
                        shopTime = msg.nUpdateTime;
                        money= msg.nUpdateNeedVcoin;
                        // Stopping first means a second shop reply restarts the countdown instead
                        // of running two at once.
                        StopCoroutine("SerShopCountDown");
                        StartCoroutine("SerShopCountDown");
                        downBtnLab.text = "立即刷新";
                        downBtnSp.gameObject.SetActive(true);
                        downBG.SetActive(true);


                        if (secretList.Count < msg.shoplist.Count)
                        {
                            int nowCount = msg.shoplist.Count - secretList.Count;
                            for (int i = 0; i < nowCount; i++)
                            {
                                // Secret-shop rows use prefab index 3, under secreGrid.
                                GameObject go = Instantiate(itemPre[3]) as GameObject;
                                go.transform.parent = secreGrid.transform;
                                go.transform.localScale = Vector3.one;
                                secretList.Add(go);
                            }
                            secreGrid.Reposition();
                        }
                        if (secretList.Count >= msg.shoplist.Count)
                        {
                            for (int i = 0; i < msg.shoplist.Count; i++)
                            {
                                secretList[i].GetComponent<ShopItem>().SetData(msg.shoplist[i].strItemName, msg.shoplist[i].nLeftCount,
                                    msg.shoplist[i].nItemID, msg.shoplist[i].nCount, msg.shoplist[i].nBind, msg.shoplist[i].nPrice,
                                    msg.shoplist[i].nMoneyType, msg.shoplist[i].nShopId, msg.shoplist[i].nBuyState);
                                secretList[i].SetActive(true);
                            }
                            for (int i = msg.shoplist.Count; i < secretList.Count; i++)
                            {
                                secretList[i].SetActive(false);
                            }
                        }
                    }
                    break;
                // Ranking: shares panel 2 and the bottom bar with the secret shop, but shows no
                // refresh button and writes the player's rank into the bottom labels.
                case WonderfulActLuaMsgID.OPT_Server_Send_Rank_Act_Info:
                    if (dic.TryGetValue("msg", out param))
                    {
                        if (param == null)
                        {
                            return;
                        }
                        SetFram(0);
                        mItemPanel[2].SetActive(true);
                        downBG.SetActive(true);
                        WonderfulAct.Msg_S_C_Rank_Act_Info msg = Global.ProtoDeserialize<WonderfulAct.Msg_S_C_Rank_Act_Info>((Stream)param);
                        SetData_Info(msg.strImage, msg.nLeftTime, string.Empty, msg.strActExp);
                        string strChar;
                        // A self rank of 0 is shown as not on the list; any other value is printed
                        // as is.
                        if (msg.nSelfRank != 0)
                            strChar = "我的排行：[00ff00]" + msg.nSelfRank;
                        else
                            strChar = "我的排行：[00ff00]未上榜";
                        // The left bottom label gets strHaveValue, and the right label is shown
                        // with the rank text.
                        SetRingInfo(msg.strHaveValue, strChar);
                        if (rankList.Count < msg.ranklist.Count)
                        {
                            int nowCount = msg.ranklist.Count - rankList.Count;
                            for (int i = 0; i < nowCount; i++)
                            {
                                GameObject go = Instantiate(itemPre[2])as GameObject;
                                go.transform.parent = rankingItemGridVertical.transform;
                                go.transform.localScale = Vector3.one;
                                rankList.Add(go);
                            }
                            rankingItemGridVertical.Reposition();
                        }
                        if (rankList.Count >= msg.ranklist.Count)
                        {
                            for (int i = 0; i < msg.ranklist.Count; i++)
                            {
                                rankList[i].GetComponent<RankItemPre>().SetData(msg.ranklist[i]);
                                rankList[i].SetActive(true);
                            }
                            for (int i = msg.ranklist.Count; i < rankList.Count; i++)
                            {
                                rankList[i].SetActive(false);
                            }
                        }
                    }
                    break;
                // Kill activity: frame 1 with the go-to button and no loop-reward block; the
                // message is stored in mKillInfo for OnQianWangClick.
                case WonderfulActLuaMsgID.OPT_Server_Send_Kill_Act_Info:
                    if (dic.TryGetValue("msg", out param))
                    {
                        if (param == null)
                        {
                            return;
                        }
                        SetFram(1);
                        xunHuanGo.SetActive(false);
                        buttonGo.SetActive(true);
                        mKillInfo = Global.ProtoDeserialize<WonderfulAct.Msg_S_C_Kill_Act_Info>((Stream)param);
                        SetKillData(mKillInfo.strImage, mKillInfo.nLeftTime, mKillInfo.strActDesc);
                        btnLab.text = mKillInfo.strButton;
                    }
                    break;
                // Luck round: frame 2's ChouJiangPanel reads the stream itself; the panel is reset
                // only on the first reply after clicking type 5.
                case WonderfulActLuaMsgID.OPT_Server_Send_Luck_Round_Info:
                    if (dic.TryGetValue("msg", out param))
                    {
                        if (param == null)
                        {
                            return;
                        }
                        if (isClickBtn)
                        {
                            SetFram(2);
                            NGUITools.DestroyChildren(frame[2].GetComponent<ChouJiangPanel>().textGrid.transform);
                            frame[2].GetComponent<ChouJiangPanel>().logItem.Clear();
                            isClickBtn = false;
                            // firstUpdate is set on the panel after its log is cleared, before
                            // SetDataInfo reads the new data.
                            frame[2].GetComponent<ChouJiangPanel>().firstUpdate = true;
                        }
                        frame[2].GetComponent<ChouJiangPanel>().SetDataInfo((Stream)param);
                    }                    
                    break;
                // Starts the draw on the panel at the position id sent by the server.
                case WonderfulActLuaMsgID.OPT_Server_Send_Luck_Round_PosId:
                    if (dic.TryGetValue("msg", out param))
                    {
                        if (param == null)
                        {
                            return;
                        }
                        WonderfulAct.Msg_S_C_Send_Luck_Round_PosId msg = Global.ProtoDeserialize<WonderfulAct.Msg_S_C_Send_Luck_Round_PosId>((Stream)param);
                        frame[2].GetComponent<ChouJiangPanel>().StartChouJiang(msg.nPosId);
                    }
                    break;
                // Passes a new draw log entry to the luck-round panel; it goes to frame 2
                // whichever frame is showing.
                case WonderfulActLuaMsgID.OPT_Server_Add_Server_Log:
                    if (dic.TryGetValue("msg", out param))
                    {
                        WonderfulAct.Msg_S_C_Add_Server_Log msg = Global.ProtoDeserialize<WonderfulAct.Msg_S_C_Add_Server_Log>((Stream)param);
                        frame[2].GetComponent<ChouJiangPanel>().LoginZhongJiang(msg);
                    }
                    break;
                // Loop activity: frame 1 again, with the reward block in place of the go-to
                // button.
                case WonderfulActLuaMsgID.OPT_Server_Send_Loop_Act_Info:
                    if (dic.TryGetValue("msg", out param))
                    {
                        SetFram(1);
                        buttonGo.SetActive(false);
                        xunHuanGo.SetActive(true);
                        // Loop reward items are not reused; they are destroyed and created again
                        // on every reply.
                        NGUITools.DestroyChildren(loopItemGrid.transform);
                        WonderfulAct.Msg_S_C_Loop_Act_Info msg = Global.ProtoDeserialize<WonderfulAct.Msg_S_C_Loop_Act_Info>((Stream)param);
                        SetKillData(msg.strImage, msg.nLeftTime, msg.strActDesc);

                        // Any claim count above zero lights the button effect.
                        if (msg.nCanGiveNum > 0)
                        {
                            btnEffect.SetActive(true);
                        }
                        else
                        {
                            btnEffect.SetActive(false);
                        }
                        // Zero still shows the count label, as 0 times; only a negative count
                        // hides it.
                        if (msg.nCanGiveNum >= 0)
                        {
                            canGetNum.text = "当前可领取：" + msg.nCanGiveNum + "次";
                            canGetNum.gameObject.SetActive(true);
                        }
                        else
                        {
                            canGetNum.gameObject.SetActive(false);
                        }
                        
                        for (int i = 0; i < msg.awardlist.Count; i++)
                        {
                            GameObject go = Instantiate(rewardLoopItemPre) as GameObject;
                            go.transform.parent = loopItemGrid.transform;
                            go.transform.localScale = Vector3.one;
                            // Each reward prefab has a RewardPref child; a bind value of exactly 1
                            // is passed as bound.
                            Global.FindChildGameObject(go, "RewardPref").GetComponent<RewardItem>().AutoSetData(msg.awardlist[i].nItemId, msg.awardlist[i].nCount.ToString(), msg.awardlist[i].nBind == 1);
                        }
                        loopItemGrid.Reposition();
                    }
                    break;
                default:
                    break;
            }
        }
        // General-activity module: a state change whose body reads as the text "1" closes every
        // open window.
        if (label == (int)Protocol.MODULEID_GENERALACTIVITY)
        {
            switch (type)
            {
                case GenerActivity.OPT_Server_Loop_Act_State_Change:
                    
                    if (dic.TryGetValue("msg", out param))
                    {
                        // The body is read as plain text, not deserialized like the messages
                        // above.
                        StreamReader sr = new StreamReader((Stream)param);
                        string boo = sr.ReadToEnd();
                        if (boo == "1")
                        {
                            UIManager.GetInstance().CloseAllAfwindow();
                        }

                    }
                    break;
                default:
                    break;
            }
        }
    }
      

    //左侧BTNOnclick
    public void OnClickLeftBtn(BtnInfo bi,int index)
    {
        // Clicking the selected button again does nothing; the first click after Start passes
        // because bt starts null.
        if (bt == bi)
        {
            return;
        }
        PlaySound();
        bt = bi;
        actType = index;
        // Requests the data for the clicked type; the reply comes back through SetData and fills
        // the cleared right side.
        WonderfulAct.Msg_C_S_Open_Act_Type msg = new WonderfulAct.Msg_C_S_Open_Act_Type();
        msg.nType = index;
        Global.SendLuaMsg<WonderfulAct.Msg_C_S_Open_Act_Type>("WonderfulAct", WonderfulActLuaMsgID.LuaMsgID_Send_Act_Type, msg);
        // Only the clicked button gets the on sprite; all others are set to off.
        for (int i = 0; i < btnScript.Count; i++)
        {
            if (bi == btnScript[i])
            {
                btnScript[i].btnBG.spriteName = "button on";
            }
            else
            {
                btnScript[i].btnBG.spriteName = "button off";
            }
        }
        // Clears the previous activity's rows, panels and countdown.
        initInfo();

        // Only type 5 sets isClickBtn, which the luck-round info case uses up.
        if (index == 5)
        {
            isClickBtn = true;
        }
    }

    //设置各个角标的界面激活状态
    private void SetFram(int typeID)
    {
        // Shows only frame[typeID] and hides the rest; an index outside the array leaves every
        // frame hidden.
        for (int i = 0; i < frame.Length; i++)
        {
            if (i == typeID)
            {
                frame[i].SetActive(true);
            }
            else
            {
                frame[i].SetActive(false);
            }
        }

        // Frame 0 uses the time label and frames 1 and 2 use time1; Update writes both, so only
        // the visible one matters.
        if (typeID == 0)
        {
            time1.gameObject.SetActive(false);
            time.gameObject.SetActive(true);
        }
        else
        {
            time.gameObject.SetActive(false);
            time1.gameObject.SetActive(true);
        }
    }
 

    //背景设置
    private void SetData_Info(string iconId,int nTime,string money,string helpContent)
    {
        // The background is fetched by name from a data path; LoadDone sets it when the bytes
        // arrive.
        string path = "/data/subassembly/" + iconId + ".png";
        Global.netload.LoadData(path, LoadDone, null);
        timer = nTime;
        // The money argument is also used for the grade value, and shop and rank replies pass an
        // empty string to clear it.
        yuanbao.text = money;
        helpDesp = helpContent;
    }
    private void SetRingInfo(string str, string str2)
    {
        downLeftLab.text = str;
        downRightLab.gameObject.SetActive(true);
        downRightLab.text = str2;
    }

    /// <summary>
    /// Handler for the paid refresh button, which only the secret-shop case shows.
    /// </summary>
    public void DownBtnOnClick()
    {
        // money holds the refresh cost from the last secret-shop reply.
        if (Global.mInterClient.mMainCharacter.mVCoin < money)
        {
            // When recharge is not available the click is ignored and no message is shown.
            if (!Global.HasRecharge())
            {
                return;
            };
            //充值
            ConfirmWindowParam cp = new ConfirmWindowParam();
            cp.clickbutton = onConfirm;
            cp.text = "很抱歉，您的元宝不足";
            cp.enterTitle = "充值";
            cp.needSelelctTipControl = false;
            MsgDispatch.SendMsg(eMsgType.MSG_CONFIRMWINDOW_SHOW, cp);

            return;
        }
        // Enough yuanbao: ask the server to refresh; the new list comes back as a secret-shop
        // reply.
        Global.SendLuaMsg<string>("WonderfulAct", WonderfulActLuaMsgID.LuaMsgID_Req_Secret_Shop_Refresh, string.Empty);
        

    }
    /// <summary>
    /// Opens the recharge page in the menu window when the player confirms.
    /// </summary>
    private void onConfirm(bool onSure)
    {
        if (onSure)
        {
            UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("开服活动", null, "充值"));
        }
    } 

    /// <summary>
    /// Rewrites the refresh text once per second until shopTime drops below zero, then asks once
    /// for fresh shop data.
    /// </summary>
    private IEnumerator SerShopCountDown()
    {
        // The loop body runs for shopTime = 0 as well, so the request goes out one second after
        // zero is shown.
        while (shopTime >= 0)
        {
            isRerequest = true;
            // Example: 3725 seconds gives 1 hour, 62 % 60 = 2 minutes and 5 seconds.
            int shop = shopTime / 3600;
            int mShop = shopTime % 3600 /60;
            int dShop = shopTime % 3600 % 60;
            downLeftLab.text ="[00ff00]"+shop+"小时"+mShop+"分"+dShop+"秒[-]后免费刷新，使用"+money+"元宝立即刷新";
            yield return new WaitForSeconds(1.0f);
            shopTime -= 1;
        }
        // The flag is raised only inside the loop, so a countdown that starts below zero sends
        // nothing unless an earlier stopped countdown left it raised.
        if (shopTime<0&&isRerequest)
        {
            isRerequest = false;
            Rerequest();
        }
    }

    //请求最新
    private void Rerequest()
    {
        // Uses the same open-type message as a tab click, with the Server_Bao type, without
        // changing bt or the highlight.
        WonderfulAct.Msg_C_S_Open_Act_Type msg = new WonderfulAct.Msg_C_S_Open_Act_Type();
        msg.nType = (int)WonderfulAct.ActType.Server_Bao;
        Global.SendLuaMsg<WonderfulAct.Msg_C_S_Open_Act_Type>("WonderfulAct", WonderfulActLuaMsgID.LuaMsgID_Send_Act_Type, msg);
    }



    /// <summary>
    /// Callback of SetData_Info's load; a missing download or failed texture conversion leaves the
    /// old background.
    /// </summary>
    void LoadDone(object retValue, object param)
    {
        byte[] texData = (byte[])retValue;


        if (texData == null)
        {
            return;
        }
        Texture2D localTexture = Global.byte2texture(texData);
        if (localTexture == null)
        {
            return;
        }
        bgTex.mainTexture = localTexture; 
        bgTex.MakePixelPerfect();
    }

    /// <summary>
    /// While the help icon is pressed, the current activity's help text is shown and the icon is
    /// grayed; OnHelpRelease undoes both.
    /// </summary>
    public void OnHelpPress()
    {
        Global.OpenCloseSound();
        PubHelp.Instance.ShowHelp("活动说明",
            helpDesp,
            99,
            "Default", 792, 412);
        help.color = Color.gray;
    }

    public void OnHelpRelease()
    {
        PubHelp.Instance.Close();
        help.color = Color.white;
    }

    /// <summary>
    /// image is a colon-separated list of texture names; name i goes to bgKillTex[i], so it may not
    /// hold more names than bgKillTex has entries.
    /// </summary>
    private void SetKillData(string image, int nTime, string actDes)
    {
        // Restores the saved button position, so an offset set for one image is not kept for the
        // next.
        buttonGo.transform.localPosition = tempBtn;
        foreach (var item in bgKillTex)
        {
            item.SetActive(false);
        }
        // Example: "a:b" gives ["a","b"], showing bgKillTex[0] as a and bgKillTex[1] as b; an
        // empty string gives one empty name.
        string[] str = image.Split(':');
        // The first name picks a position for the second texture, or for the button when it is
        // beijing_jchd.
        switch (str[0])
        {
            case "jchd_bg_sqympd":
                bgKillTex[1].transform.localPosition = new Vector3(330f, -47f, 0);
                break;
            case "xunahuan_bg_1":
                bgKillTex[1].transform.localPosition = new Vector3(53f, 167f, 0);
                break;
            case "jchd_bg_fkxb":
                bgKillTex[1].transform.localPosition = new Vector3(-38f, 37f, 0);
                break;
            case "beijing_jchd":
                buttonGo.transform.localPosition = new Vector3(277f, -228f, 0);
                break;
            default:
                break;

        }
        // Cleared first, so the check below tells whether this call's Awake gave bgKillTex[0] a
        // texture.
        bgKillTex[0].GetComponent<UITexture>().mainTexture = null;
        // Setting name on a component renames its GameObject; CommonTexture's Awake is then run
        // again after the rename.
        for (int i = 0; i < str.Length; i++)
        {
            bgKillTex[i].SetActive(true);
            bgKillTex[i].GetComponent<CommonTexture>().name = str[i];
            bgKillTex[i].GetComponent<CommonTexture>().Awake();
            bgKillTex[i].GetComponent<UITexture>().MakePixelPerfect();
        }

        // If there is a first name and no texture was set, it is downloaded from the data path
        // like the other backgrounds.
        if (str[0] != null && str[0] != string.Empty && bgKillTex[0].GetComponent<UITexture>().mainTexture == null)
        {
            string path = "/data/subassembly/" + str[0] + ".png";
            Global.netload.LoadData(path, LoadDoneBg, null);
        }

        // timer is reset here for frame 1, which uses time1.
        timer = nTime;
        actGuiZeLab.text = actDes;
    }
    /// <summary>
    /// Same checks as LoadDone, but the texture goes to the first kill-activity texture.
    /// </summary>
    void LoadDoneBg(object retValue, object param)
    {
        byte[] texData = (byte[])retValue;


        if (texData == null)
        {
            return;
        }
        Texture2D localTexture = Global.byte2texture(texData);
        if (localTexture == null)
        {
            return;
        }
        bgKillTex[0].GetComponent<UITexture>().mainTexture = localTexture;
        bgKillTex[0].GetComponent<UITexture>().MakePixelPerfect();
   
    }
    
    /// <summary>
    /// Claims a loop reward for the selected activity type; the claim count is updated by the next
    /// loop-info reply.
    /// </summary>
    public void OnLingQuClick()
    {
        WonderfulAct.Msg_C_S_Give_Loop_Act_Award msg = new WonderfulAct.Msg_C_S_Give_Loop_Act_Award();
        msg.nType = actType;
        Global.SendLuaMsg<WonderfulAct.Msg_C_S_Give_Loop_Act_Award>("WonderfulAct", WonderfulActLuaMsgID.LuaMsgID_Req_Give_Loop_Act_Award, msg);
        
    }
    //前往
    public void OnQianWangClick()
    {
        // Uses the stored kill-activity message: 1 opens a menu, 2 sends a fly request, and any
        // other value does nothing.
        switch (mKillInfo.nPosType)
        {
            // The menu window is closed and opened again only when CheckActive reports the
            // function as open.
            case 1:
                if (CheckActive(mKillInfo.strTitle, null))
                {
                    //打开菜单
                    UIManager.GetInstance().Close("afmenu");
                    // The shop title opens the yuanbao shop list instead of a menu page.
                    if (mKillInfo.strTitle == "商城")
                    {
                        Global.mInterClient.VcoinShopList(0, 0);
                        return;
                    }


                    
                    if (mKillInfo.strTitle == "技能")
                    {
                        UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg(mKillInfo.strTitle, null, null));
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(mKillInfo.strTitle))
                        {
                            UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg(mKillInfo.strTitle, null, null));
                        }
                        else
                        {
                            UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg(mKillInfo.strTitle, null, null));
                        }
                    }


                    
                }
                break;
            // Asks the server to fly the player to the place named by strTitle.
            case 2:
                Common.Msg_C_S_Fly_To Flymsg = new Common.Msg_C_S_Fly_To();
                Flymsg.strFlyName = mKillInfo.strTitle;
                Global.SendLuaMsg<Common.Msg_C_S_Fly_To>("Common", CommonLuaMsgID.OPT_Client_Send_Fly_To, Flymsg);
                break;
        }
    }
    /// <summary>
    /// An empty or null name counts as active, so CheckActive(menu, null) checks the menu alone.
    /// </summary>
    private bool CheckActive(string menu, string subMenu)
    {
        bool isActive = true;
        bool isActive1 = true;
        if (!string.IsNullOrEmpty(menu))
        {
            isActive = Global.CheckFunActive(menu, false);
        }
        if (!string.IsNullOrEmpty(subMenu))
        {
            isActive1 = Global.CheckFunActive(subMenu, false);
        }
        // When something is inactive, it is checked again with true for one name only, the sub
        // menu before the menu.
        if (!isActive1)
        {
            Global.CheckFunActive(subMenu, true);
        }
        else if (!isActive)
        {
            Global.CheckFunActive(menu, true);
        }
        // True only when both names are active or empty.
        return isActive && isActive1;
    }

    //播放按钮音效
    public void PlaySound()
    {
        Global.OpenCloseSound();
    }

}
