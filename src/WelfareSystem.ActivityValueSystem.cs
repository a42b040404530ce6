/*
 * Drives the activity-points panel. Init(object) hides the content behind a loading tip and wires
 * the reward boxes. Enabling the object registers listeners and sends request 701. Its reply on
 * talk id 71 replaces Datatemp and runs Init(), which sorts the activities, builds the rows, sets
 * the box sprites and fills the progress bar. A claim goes out as request 702 with a box id, and
 * talk id 72 then marks that box claimed. A close-all message whose body is "1" closes every menu
 * window.
 */
using UnityEngine;
using System.Collections.Generic;
using AFEngine;

public class WelfareSystem_ActivityValueSystem : CustomBehavior
{
    /// <summary>
    /// 全部物件
    /// </summary>
    public GameObject All;
    /// <summary>
    /// 活跃度
    /// </summary>
    public UILabel CurActivityValueLabel;
    /// <summary>
    /// 活跃度宝箱
    /// </summary>
    public UISprite[] Boxs;
    /// <summary>
    /// 宝箱特效
    /// </summary>
    public GameObject[] BoxAwardGetEffect;
    /// <summary>
    /// 活跃度标签
    /// </summary>
    public UILabel[] BoxLabels;
    /// <summary>
    /// 进度条
    /// </summary>
    public UISprite BoxProgress;
    /// <summary>
    /// list
    /// </summary>
    public UIScrollView scrollview;
    public GameObject ItemPrefab;
    public Transform ItemPartent;
    /// <summary>
    /// 控件大小
    /// </summary>
    public int Item_Wigth;
    public int Item_Heigth;
    /// <summary>
    /// 每格宽度
    /// </summary>
    public float[] PerWigth;
    /// <summary>
    /// 每格宝箱大小
    /// </summary>
    public float[] BoxWigth;
    public GameObject JianTou;
    public UISlider Slider;
    const string SYSTEM = "FuLi";
    FuLiPackageMsg.Msg_S_C_View_Info Datatemp;
    /// <summary>
    /// Row components reused across views. CreateItem only ever adds to this list.
    /// </summary>
    List<WelfareSystem_ActivityValueSystem_Item> Items = new List<WelfareSystem_ActivityValueSystem_Item>();
    void OnEnable()
    {
        AFEngine.MsgDispatch.AddListener((int)CommandID.SCUI_COMMAND_TALK, MsgRecive);
        MsgDispatch.AddListener((int)Command.SHOW_ITEMTIPPANEL, NorMalItemClick);
        NetMessage(701);
    }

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
                case 71:
                    {
                        var output = Global.ProtoDeserialize<FuLiPackageMsg.Msg_S_C_View_Info>(stream);
                        Datatemp = output;
                        Init();
                        break;
                    }
                case 72:
                    {
                        var output = Global.ProtoDeserialize<FuLiPackageMsg.Msg_S_C_Award_Success>(stream);
                        BoxAwardGet(output.nBoxId);
                        break;
                    }
            }
        }
        else if (windowid == (int)WindowID.WINDOW_ID_CLOSE_ALL_MENU)
        {
            if (talkid == 5)
            {
                // The close-all body is read as plain text, not as a protobuf message.
                System.IO.StreamReader reader = new System.IO.StreamReader(stream);
                string temp = reader.ReadToEnd();
                if (temp == "1")
                {
                    UIManager.GetInstance().CloseAllAfwindow();
                }
            }
        }
    }
    //发送协议
    public void NetMessage(int type, int index = -1)
    {
        switch (type)
        {
            case 701:
                FuLiPackageMsg.Msg_C_S_Give_Award input = new FuLiPackageMsg.Msg_C_S_Give_Award();
                Global.SendLuaMsg(SYSTEM, type, input);
                break;
            case 702:
                FuLiPackageMsg.Msg_C_S_Give_Award output = new FuLiPackageMsg.Msg_C_S_Give_Award();
                output.nBoxId = index;
                Global.SendLuaMsg(SYSTEM, type, output);
                break;
        }
    }

    void OnDisable()
    {
        CancelInvoke("TimeHander1");
        AFEngine.MsgDispatch.RemoveListener((int)CommandID.SCUI_COMMAND_TALK, MsgRecive);
        MsgDispatch.RemoveListener((int)Command.SHOW_ITEMTIPPANEL, NorMalItemClick);
    }

    public override void Init(object param)
    {
        All.SetActive(false);
        Global.uiMsgReceive.ShowLoadingTip(200, Vector3.zero);
        // Boxs and BoxAwardGetEffect are indexed together, so BoxAwardGetEffect needs at least as
        // many entries as Boxs.
        for (int i = 0; i < Boxs.Length; i++)
        {
            UIEventListener.Get(Boxs[i].gameObject).onClick = BoxClick;
            BoxAwardGetEffect[i].SetActive(false);
        }
    }
    void BoxInit()
    {
        for (int i = 0; i < Boxs.Length; i++)
        {
            //0为活跃度不够 1为活跃度足够 2为已经领取
            if (Datatemp.AwardList[i].nBoxState == 1)
            {
                // Box i uses bx_ui_(i+1) unless it is claimed, in which case it uses bx_ui_(i+6).
                // So the first box shows bx_ui_1 or bx_ui_6. AwardList needs at least as many
                // entries as Boxs.
                Boxs[i].spriteName = "bx_ui_" + (i + 1);
                BoxAwardGetEffect[i].SetActive(true);
            }
            else if (Datatemp.AwardList[i].nBoxState == 2)
            {
                Boxs[i].spriteName = "bx_ui_" + (i + 6);
                BoxAwardGetEffect[i].SetActive(false);
            }
            else
            {
                Boxs[i].spriteName = "bx_ui_" + (i + 1);
                BoxAwardGetEffect[i].SetActive(false);
            }
            BoxLabels[i].text = Datatemp.AwardList[i].nNeedPoint + "活跃";
        }
    }
    void BoxAwardGet(int boxid)
    {
        // Finds the box by its server id rather than its position, and changes only its sprite and
        // effect.
        for (int i = 0; i < Datatemp.AwardList.Count; i++)
        {
            if (Datatemp.AwardList[i].nBoxId == boxid)
            {
                Boxs[i].spriteName = "bx_ui_" + (i + 6);
                BoxAwardGetEffect[i].SetActive(false);
                break;
            }
        }
    }
    void BoxClick(GameObject g)
    {
        // Box objects are named with one-based positions, so "2" reads AwardList[1]. States 1 and
        // 2 both send the claim request, and state 0 shows the box's reward item.
        int index = int.Parse(g.name) - 1;
        switch (Datatemp.AwardList[index].nBoxState)
        {
            case 1:
                NetMessage(702, Datatemp.AwardList[index].nBoxId);
                break;
            case 2:
                NetMessage(702, Datatemp.AwardList[index].nBoxId);
                break;
            case 0:
                ItemTipPanel.Instance.Init(null, Datatemp.AwardList[index].nItemId, string.Empty, true, true, -1, false);
                break;
        }

    }
    void ItemInit()
    {
        CreateItem();
        // Fills the rows in list order, after CreateItem has made at least as many rows as there
        // are activities.
        for (int i = 0; i < Items.Count && i < Datatemp.ActivityList.Count; i++)
        {
            Items[i].Init(Datatemp.ActivityList[i]);
        }
    }
    void CreateItem()
    {
        if (Datatemp.ActivityList.Count > Items.Count)
        {
            for (int i = Items.Count; i < Datatemp.ActivityList.Count; i++)
            {
                GameObject go = GameObject.Instantiate(ItemPrefab);
                go.transform.SetParent(ItemPartent);
                go.transform.localScale = Vector3.one;
                // Lays rows out in two columns: even i at x 0 and odd i at Item_Wigth, each offset
                // by i / 2 × Item_Heigth. For example, i = 3 sits at (Item_Wigth, Item_Heigth).
                go.transform.localPosition = new Vector3((i % 2 == 0 ? 0 : Item_Wigth), i / 2 * Item_Heigth, 0);
                go.name = i.ToString();
                Items.Add(go.GetComponent<WelfareSystem_ActivityValueSystem_Item>());
            }
        }
    }
    /// <summary>
    /// 查看奖励弹窗
    /// </summary>
    public void NorMalItemClick(object param)
    {
        // Errors such as a wrong param type are swallowed, and no tip opens.
        try
        {
            Global.OpenCloseSound();
            var itemdata = (NormalItemStruct)param;
            ItemTipPanel.Instance.Init(null, itemdata.id, string.Empty, true, true, -1, itemdata.Lock.activeInHierarchy);
        }
        catch 
        { 
        }
    }
    /// <summary>
    /// 排序
    /// </summary>
    void DataSort()
    {
        // Puts unfinished activities first and finished ones after, keeping the server order
        // within each group. For example, [A done, B open, C done] becomes [B, A, C]. The list
        // inside Datatemp is rewritten in place.
        List<FuLiPackageMsg.sActivityInfo> templist = new List<FuLiPackageMsg.sActivityInfo>();
        List<FuLiPackageMsg.sActivityInfo> templist1 = new List<FuLiPackageMsg.sActivityInfo>();

        for (int i = 0; i < Datatemp.ActivityList.Count; i++)
        {
            if (Datatemp.ActivityList[i].nHaveCount >= Datatemp.ActivityList[i].nNeedCount)
            {
                templist.Add(Datatemp.ActivityList[i]);
            }
            else
            {
                templist1.Add(Datatemp.ActivityList[i]);
            }
        }
        Datatemp.ActivityList.Clear();
        for (int k = 0; k < templist1.Count; k++)
        {
            Datatemp.ActivityList.Add(templist1[k]);
        }
        for (int i = 0; i < templist.Count; i++)
        {
            Datatemp.ActivityList.Add(templist[i]);
        }
        templist.Clear();
        templist1.Clear();
        templist = null;
        templist1 = null;
    }
    void Init()
    {
        // Sorting must come before ItemInit so the rows are filled in the sorted order.
        DataSort();
        ItemInit();
        BoxInit();
        All.SetActive(true);
        Global.uiMsgReceive.HideLoadingTip();
        CurActivityValueLabel.text = Datatemp.nNowHavePoint.ToString();
        float progress = 0;
        // PerWigth holds each gap's share of the fill before box i, and BoxWigth holds the box's
        // own share. Each reached box adds both. The first unreached box adds a partial gap share,
        // and the loop stops there. Example: 30 points, needs 20 and 40, PerWigth 0.15 each and
        // BoxWigth[0] 0.05 give 0.15 + 0.05 + (30 − 20) / (40 − 20) × 0.15 = 0.275.
        for (int i = 0; i < Datatemp.AwardList.Count; i++)
        {
            if (Datatemp.nNowHavePoint >= Datatemp.AwardList[i].nNeedPoint)
            {
                progress += (PerWigth[i] + BoxWigth[i]);
            }
            else
            {
                if (i == 0)
                {
                    progress += (float)Datatemp.nNowHavePoint / (float)Datatemp.AwardList[i].nNeedPoint * PerWigth[i];
                }
                else
                {
                    progress += (float)(Datatemp.nNowHavePoint - Datatemp.AwardList[i-1].nNeedPoint) / (float)(Datatemp.AwardList[i].nNeedPoint - Datatemp.AwardList[i - 1].nNeedPoint) * PerWigth[i];
                }
                break;
            }
        }
        BoxProgress.fillAmount = progress;
    }
    public void SliderVauleUpdate()
    {
        // The arrow stays visible until the slider passes 0.95, near the end of the list.
        JianTou.SetActive(Slider.value < 0.95f);
    }

}
