/*
 * Runs the red-packet grab window. Init(object) reads the owner info from a stream, keeps its
 * nType, hides the HUD packet icon and fills the owner name, title and class icon. While enabled,
 * the panel listens for window 10045 replies. The open button sends request 104. A successful
 * result (talkid 5) starts the button rotation and requests the packet info with 101. That reply
 * (talkid 1) runs the private Init, which builds the grab log, shows the local player's own icon,
 * picks the got or missed view and reports the state upward. Its last step hooks StartMove to the
 * end of the rotation, which reveals the result layout.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class QuanMinHongBaoPanel : CustomBehavior
{

    public TweenPosition TP_UP;
    public TweenPosition TP_BtnOpen;
    public TweenPosition TP_Down;
    public TweenRotation TR_BtnOpen;
    public TweenPosition TP_Title;

    public GameObject Btn_Open_Kai;
    public GameObject Btn_Open_Ico;

    public GameObject LogItemPrefab;
    public Transform LogItemPartent;

    public UIScrollView ScrollView;

    public UILabel TitleLabel;
    public UILabel Title_NameLabel;
    public UISprite Title_Ico;
    public UILabel GetYuanBaoLabel;

    public GameObject GetFail;
    public GameObject GetSucess;

    public UILabel SumYuanBaoLabel;


    /// <summary>
    /// Running y offset for stacking log labels. InitLog resets it to 0 on every update.
    /// </summary>
    float ItemLabelWigth = 0;
    private static string SYSTEM = "qm_red_packet";
    int nType;
    QMRedPacketMsg.Msg_S2C_QMRedPacket_Update_Info Date;


    /// <summary>
    /// Pool of log labels that only grows. Labels made for an earlier, longer log are reused.
    /// </summary>
    List<UILabel> Logstemp = new List<UILabel>();

    void OnEnable()
    {
        AFEngine.MsgDispatch.AddListener((int)AFEngine.Msg.COMMON_LUA_MSG, MsgRecive);
    }


    void OnDisable()
    {
        AFEngine.MsgDispatch.RemoveListener((int)AFEngine.Msg.COMMON_LUA_MSG, MsgRecive);
    }



    /// <summary>
    /// Both request types carry the nType taken from the owner info, so Init(object) must run
    /// first. Any other type value sends nothing.
    /// </summary>
    private void NetMessageSend(int type)
    {
        switch (type)
        {
            case 101:
                QMRedPacketMsg.Msg_C2S_QMRedPacket_Type_Info msg = new QMRedPacketMsg.Msg_C2S_QMRedPacket_Type_Info();
                msg.nType = nType;
                Global.SendLuaMsg(SYSTEM, type, msg);
                break;
            case 104:
                QMRedPacketMsg.Msg_C2S_QMRedPacket_Type_Info openmsg = new QMRedPacketMsg.Msg_C2S_QMRedPacket_Type_Info();
                openmsg.nType = nType;
                Global.SendLuaMsg(SYSTEM, type, openmsg);
                break;

        }
    }
    /// <summary>
    /// Expects a dictionary with windowid, talkid and msg entries. Messages for other windows and
    /// other talkids are ignored.
    /// </summary>
    private void MsgRecive(object param)
    {
        Dictionary<object, object> m = param as Dictionary<object, object>;

        int windowid = (int)m["windowid"];
        int talkid = (int)m["talkid"];

        System.IO.Stream msg = (System.IO.Stream)m["msg"];

        if (windowid == 10045)
        {
            switch (talkid)
            {
                case 1:
                    Date = Global.ProtoDeserialize<QMRedPacketMsg.Msg_S2C_QMRedPacket_Update_Info>(msg);
                    Init();
                    break;
                case 5:
                    QMRedPacketMsg.Msg_S2C_RedPacket_Result Result = Global.ProtoDeserialize<QMRedPacketMsg.Msg_S2C_RedPacket_Result>(msg);
                    // A failed result leaves the button as it is and requests nothing.
                    if (Result.bResult)
                    {
                        TR_BtnOpen.PlayForward();
                        NetMessageSend(101);
                    }
                    break;
                    
            }
        }
    }

    /// <summary>
    /// Makes the rotation play once and runs StartMove when it finishes. StartMove swaps the open
    /// button for the icon and plays the four position tweens.
    /// </summary>
    void StartStop()
    {
        TR_BtnOpen.style = UITweener.Style.Once;
        TR_BtnOpen.AddOnFinished(StartMove);

    }

    void StartMove()
    {

        Btn_Open_Kai.SetActive(false);
        Btn_Open_Ico.SetActive(true);
        TP_UP.PlayForward();
        TP_BtnOpen.PlayForward();
        TP_Down.PlayForward();
        TP_Title.PlayForward();

    }


    QMRedPacketMsg.Msg_S2C_RedPacket_Owner_Info Owner_InfoData;
    public Shader MaskShader;
    public Texture2D MaskTex;
    public override void Init(object param)
    {
        // The scroll view stays disabled until InitLog has laid out the log entries.
        ScrollView.enabled = false;
        Owner_InfoData = Global.ProtoDeserialize<QMRedPacketMsg.Msg_S2C_RedPacket_Owner_Info>((System.IO.Stream)param);
        nType = Owner_InfoData.nType;
        Global.uiMsgReceive._GamePanelController.HongBaoIcoHide();


        // Splits the owner name on '_'. The first part, with its area number removed, is the name,
        // and the second part is the title text, so the name needs at least one underscore.
        string[] strtemp = Owner_InfoData.strPlayerName.Split('_');

        Title_NameLabel.text = Global.RemoveAreaNumber(strtemp[0]);
        TitleLabel.text = strtemp[1];

        // Job -1 always shows MaleSoldiers. For jobs 100 to 102, gender 200 picks the male sprite
        // and any other gender the female one. Any other job clears the sprite.
        switch (Owner_InfoData.nJob)
        {
            case -1:
                Title_Ico.spriteName = "MaleSoldiers";
                break;
            case 100:
                if (Owner_InfoData.nGender == 200)
                {
                    Title_Ico.spriteName = "MaleSoldiers";
                }
                else
                {
                    Title_Ico.spriteName = "FemaleSoldiers";
                }
                break;
            case 101:
                if (Owner_InfoData.nGender == 200)
                {
                    Title_Ico.spriteName = "MaleMaster";
                }
                else
                {
                    Title_Ico.spriteName = "FemaleMaster";
                }
                break;
            case 102:
                if (Owner_InfoData.nGender == 200)
                {
                    Title_Ico.spriteName = "MalePriests";
                }
                else
                {
                    Title_Ico.spriteName = "FemalePriests";
                }
                break;
            default:
                Title_Ico.spriteName = string.Empty;
                break;
        }
    }

    private void Init()
    {
        InitLog();

        UISprite tempico = Btn_Open_Ico.GetComponent<UISprite>();
        // Uses the same job and gender mapping for the local character, but an unknown job leaves
        // the sprite unchanged.
        switch (Global.mInterClient.mMainCharacter.mJob)
        {
            case 100:
                if (Global.mInterClient.mMainCharacter.mGender == 200)
                {
                    tempico.spriteName = "MaleSoldiers";
                }
                else
                {
                    tempico.spriteName = "FemaleSoldiers";
                }
                break;
            case 101:
                if (Global.mInterClient.mMainCharacter.mGender == 200)
                {
                    tempico.spriteName = "MaleMaster";
                }
                else
                {
                    tempico.spriteName = "FemaleMaster";
                }
                break;
            case 102:
                if (Global.mInterClient.mMainCharacter.mGender == 200)
                {
                    tempico.spriteName = "MalePriests";
                }
                else
                {
                    tempico.spriteName = "FemalePriests";
                }
                break;

        }

        GetYuanBaoLabel.text = Date.nRestMoney > 0 ? Date.nRestMoney + "元宝" : string.Empty;
        // There are three outcomes. If money is left in nRestMoney, that amount is shown with
        // state 1. Otherwise, if the local player's name was found in the log, the logged amount
        // is shown with state 1. If neither holds, the missed view is shown with state 2.
        if (Date.nRestMoney > 0)
        {
            GetSucess.SetActive(true);
            GetFail.SetActive(false);
            Global.uiMsgReceive.HongBaoStateUpdate(nType, 1);
        }
        else
        {
            if (ISHaveGet)
            {
                GetYuanBaoLabel.text =ISHaveGetNum + "元宝";
                GetSucess.SetActive(true);
                GetFail.SetActive(false);
                Global.uiMsgReceive.HongBaoStateUpdate(nType, 1);
            }
            else
            {
                GetSucess.SetActive(false);
                GetFail.SetActive(true);
                Global.uiMsgReceive.HongBaoStateUpdate(nType, 2);
            }
        }

        SumYuanBaoLabel.text = "[585151]可提取:" + Date.nCountMoney + "元宝";

        StartStop();

    }

    bool ISHaveGet = false;
    int ISHaveGetNum = 0;
    private void InitLog()
    {
        // Grows the pool to the log count before the loop indexes Logstemp[i]. Without it, the
        // index would run past the pool.
        CreateLogItem();
        ItemLabelWigth = 0;
        for (int i = 0; i < Date.logList.Count; i++)
        {
            Logstemp[i].text = "[ff8400]" + Global.RemoveAreaNumber(Date.logList[i].strPlayerName) + " [ffffff]抢到了 [00ff00]" + Date.logList[i].nMoney + "元宝";
            Logstemp[i].gameObject.SetActive(true);
            LogItemPostionInit(Logstemp[i]);
            // Compares against the local character's raw name, while the label shows the name with
            // its area number removed.
            if (Date.logList[i].strPlayerName == Global.mInterClient.mMainCharacter.mName)
            {
                ISHaveGet = true;
                ISHaveGetNum = Date.logList[i].nMoney;
            }
        }
        ScrollView.enabled = true;
    }

    void CreateLogItem()
    {
        // Creates only the missing labels. With 3 pooled labels and 5 log entries, indices 3 and 4
        // are created. A shorter log creates nothing.
        for (int i = Logstemp.Count; i < Date.logList.Count; i++)
        {
            GameObject t = UnityEngine.Object.Instantiate(LogItemPrefab) as GameObject;
            t.transform.SetParent(LogItemPartent);
            t.transform.localScale = Vector3.one;
            t.transform.localPosition = new Vector3();
            UILabel tt = t.GetComponent<UILabel>();
            Logstemp.Add(tt);
        }
    }

    void LogItemPostionInit(UILabel itemtemp)
    {
        itemtemp.transform.localPosition = new Vector3(0, -ItemLabelWigth, 0);
        // height is an integer, so height / 16 rounds down before scaling. A 40 px label moves the
        // next one down by 2 * 20 = 40, while a 30 px label moves it only 20.
        ItemLabelWigth = ItemLabelWigth + itemtemp.height / 16 * 20;
    }

    void HideLogItem()
    {
        for (int i = Logstemp.Count; i < Date.logList.Count; i++)
        {
            Logstemp[i].gameObject.SetActive(false);
        }
    }


    #region 点击事件
    public void BtnOpenClick()
    {
        NetMessageSend(104);
    }


    public void Btn_CloseClick()
    {
        UIManager.GetInstance().Close("afmenu");
    }

    public void Btn_GetYuanBaoClick()
    {
        Global.OpenCloseSound();
        // Closes "afmenu" and reopens it with a full-shield window message titled 红包提取.
        UIManager.GetInstance().Close("afmenu");
        UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("红包提取", null, null));
    }
    #endregion
}
