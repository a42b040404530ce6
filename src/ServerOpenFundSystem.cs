/*
 * Runs the fund purchase panel: it builds seven reward rows, asks the server for the fund view,
 * shows the buy button state and counts down the remaining time. Init(object) sends request 200
 * and starts ItemsCreate. The talk id 11 reply arrives in MsgRecive, which stores it in Datetemp,
 * fills the rows and restarts the SetTime countdown. Because the rows are created over several
 * frames, CurInitName makes sure whichever of the two finishes last performs the fill, and Loading
 * stays visible until then.
 */
using AFEngine;
using OpenServerFundation;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ServerOpenFundSystem : CustomBehavior
{
    /// <summary>
    /// 购买按钮
    /// </summary>
    public UILabel Btn_BuyLabel;
    public UISprite Btn_BuySprite;
    public BoxCollider Btn_BuyBoxCollider;
    /// <summary>
    /// 物品父项
    /// </summary>
    public Transform ItemPartent;
    /// <summary>
    /// 物品模板
    /// </summary>
    public GameObject ItemPrefab;

    /// <summary>
    /// 实际数据
    /// </summary>
    private Msg_S_C_OpenServerFundation_View Datetemp;
    /// <summary>
    /// Column spacing and row offset for the rows: columns wrap every five items, so the sixth and
    /// seventh rows sit at y = ItemHeight.
    /// </summary>
    public float ItemWigth = 181;
    public float ItemHeight = -244;
    /// <summary>
    ///  系统标识
    /// </summary>
    const string SYSTEM = "OpenServerFundation";
    /// <summary>
    /// Shared between ItemsCreate and the private Init: DateInit means data arrived before the rows
    /// existed, and ItemCreateFinish means the rows are ready.
    /// </summary>
    private string CurInitName;
    /// <summary>
    /// Loading
    /// </summary>
    public GameObject Loading;
    #region 消息接收绑定
    void Awake()
    {
        // Bound in Awake and removed in OnDestroy rather than on enable and disable, so the
        // listener stays registered while the panel is inactive.
        MsgDispatch.AddListener((int)UITYPE.FULL_MENU, MsgRecive);
    }
    void OnDestroy()
    {
        MsgDispatch.RemoveListener((int)UITYPE.FULL_MENU, MsgRecive);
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
                    case 11:
                        Msg_S_C_OpenServerFundation_View msg = Global.ProtoDeserialize<Msg_S_C_OpenServerFundation_View>(stream);
                        Datetemp = msg;
                        Init();
                        // Both the start and the stop use the string form, which lets
                        // StopCoroutine end a countdown left from an earlier reply before the new
                        // one starts.
                        StopCoroutine("SetTime");
                        time = msg.nRemainTime;
                        StartCoroutine("SetTime");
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
    private void NetMessageSend(int type, int index = -1)
    {
        switch (type)
        {
            // Request 200 sends a GetRewards message with no fields set; 201 sets nIndex to the
            // row's reward index.
            case 200: //请求界面
                Msg_C_S_OpenServerFundation_GetRewards _msg = new Msg_C_S_OpenServerFundation_GetRewards();
                Global.SendLuaMsg<Msg_C_S_OpenServerFundation_GetRewards>(SYSTEM, type, _msg);
                break;
            case 201://领取奖励
                Msg_C_S_OpenServerFundation_GetRewards _msg1 = new Msg_C_S_OpenServerFundation_GetRewards();
                _msg1.nIndex = index;
                Global.SendLuaMsg<Msg_C_S_OpenServerFundation_GetRewards>(SYSTEM, type, _msg1);
                break;
            default:
                break;
        }
    }
    #endregion
    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="param"></param>
    public override void Init(object param)
    {
        NetMessageSend(200);
        StartCoroutine(ItemsCreate());
        // Loading stays up until the private Init has filled the rows.
        Loading.SetActive(true);
    }
    /// <summary>
    /// 创建所有的条目选项
    /// </summary>
    /// <returns></returns>
    private IEnumerator ItemsCreate()
    {
        for (int i = 0; i < 7; i++)
        {
            GameObject clone = Instantiate(ItemPrefab) as GameObject;
            clone.transform.parent = ItemPartent;
            clone.transform.localScale = Vector3.one;
            // The i/5 row term is zero for indices 0 to 4 but equals ItemHeight for 5 and 6, while
            // x wraps back to column 0 with i % 5.
            clone.transform.localPosition = new Vector3(i % 5 * ItemWigth, i / 5 * ItemHeight, 0);
            clone.SetActive(false);
            ServerOpenFundSystemItems.Add(clone.GetComponent<ServerOpenFundSystemItem>());
            // Yields to the end of the frame at i 0, 3 and 6, spreading the seven instantiations
            // over several frames.
            if (i % 3 == 0)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        // If the server data came first, Init was deferred then and runs now.
        if (CurInitName == "DateInit")
        {
            CurInitName = "ItemCreateFinish";
            Init();
        }
        else
        {
            CurInitName = "ItemCreateFinish";
        }
    }
    /// <summary>
    /// 界面数据初始化
    /// </summary>
    private void Init()
    {
        // Called before the rows exist, it only records DateInit; ItemsCreate calls it again once
        // done.
        if (CurInitName != "ItemCreateFinish")
        {
            CurInitName = "DateInit";
            return;
        }
        for (int i = 0; i < ServerOpenFundSystemItems.Count; i++)
        {
            // Row i gets the one-based number i + 1 and listLimit[i], so listLimit needs at least
            // as many entries as there are rows.
            ServerOpenFundSystemItems[i].Init(i + 1, Datetemp.listLimit[i], this);
        }
        // D shows the price and enables buying; O shows 已购买 on a black-tinted, disabled button;
        // other values leave the button unchanged.
        switch(Datetemp.strBtn)
        {
            case "D":
                Btn_BuyLabel.text = "￥" + Datetemp.nNeedPay;
                Btn_BuyBoxCollider.enabled = true;
                Btn_BuySprite.color = Color.white;
                break;
            case "O":
                Btn_BuySprite.color = Color.black;
                Btn_BuyLabel.text = "已购买";
                Btn_BuyBoxCollider.enabled = false;
                break;
            default:
                break;
        }
        Loading.SetActive(false);
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="index"></param>
    public void ItemAwardGetClick(int index)
    {
        Global.OpenCloseSound();
        // Sends the row's index as request 201; nothing changes locally here.
        NetMessageSend(201, index);
    }

    public void Btn_BuyClick()
    {
        Global.OpenCloseSound();
        // Passes nNeedPay times 100, e.g. 98 becomes 9800, with a second argument of 1.
        UIMsgReceive.instance.m_Recieve.ChargeCoin(Datetemp.nNeedPay * 100, 1);
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void Btn_CloseClick()
    {
        Global.OpenCloseSound();
        UIManager.GetInstance().Close("afmenu");
    }
    #region 时间相关
    int time;
    IEnumerator SetTime()
    {
        // Counts down once a second, e.g. 90061 shows 01天01时01分01秒; 0 is still shown, and below
        // zero the label turns to the expiry text and the 超级投资 function and its button are
        // updated.
        while (time >= 0)
        {
            int day = time / 3600 / 24;
            int hour = time / 3600 % 24;
            int min = time % 3600 / 60;
            int s = time % 3600 % 60 % 60;
            TimeLabel.text = "[00ff00]" + day / 10 + day % 10 + "天" + hour / 10 + hour % 10 + "时" + min / 10 + min % 10 + "分" + s / 10 + s % 10 + "秒";
            time--;
            yield return new WaitForSeconds(1f);
        }
        TimeLabel.text = "[ff0000]已过期";
        FunctionManager.Instance.ServerCloseFunction("超级投资");
        Global.uiMsgReceive.littleMap._HDTSController.UpdateButtonState("超级投资");
    }
    public UILabel TimeLabel;
    #endregion
    private List<ServerOpenFundSystemItem> ServerOpenFundSystemItems = new List<ServerOpenFundSystemItem>();
}
