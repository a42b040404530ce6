/*
 * Shows the red-packet extraction view. Init(object) requests the totals and log (100) and the
 * help text (103), and hooks the info button's press. While enabled, it listens for window 10045
 * replies. Talkid 2 fills the total, the button effect and the dated log. Talkid 3 stores the help
 * text. Talkid 7 updates the total after an extraction started by Btn_TiQuClick (102). The log
 * reuses a growing pool of labels stacked downward and hides any labels the current log does not
 * need.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class QuanMinHongBaoPanel_TiQu : CustomBehavior
{
    public UILabel SumLabel;
    public Transform VIPLevelPartent;
    public UILabel VIPLevelLabel;
    public UILabel CanTiQuNumLabel;

    public GameObject LogItemParfab;
    public Transform LogPartent;
    public UIScrollView scrollview;

    public GameObject VIPHave;
    public GameObject VIPTishi;

    public GameObject Btn_Info;
    public GameObject Btn_Effect;
    private static string SYSTEM = "qm_red_packet";
    QMRedPacketMsg.Msg_S2C_QMRedPacket_Fuli_Update_Info Datetemp;
    List<UILabel> Logstemp = new List<UILabel>();

    void OnEnable()
    {
        AFEngine.MsgDispatch.AddListener((int)AFEngine.Msg.COMMON_LUA_MSG, MsgRecive);
    }

    void OnDisable()
    {
        AFEngine.MsgDispatch.RemoveListener((int)AFEngine.Msg.COMMON_LUA_MSG, MsgRecive);
    }

    private void NetMessageSend(int type)
    {
        switch (type)
        {
            case 100:
                QMRedPacketMsg.Msg_C2S_QMRedPacket_Type_Info msg = new QMRedPacketMsg.Msg_C2S_QMRedPacket_Type_Info();
                Global.SendLuaMsg(SYSTEM, type, msg);
                break;
            case 102:
                QMRedPacketMsg.Msg_C2S_QMRedPacket_Type_Info tiqumsg = new QMRedPacketMsg.Msg_C2S_QMRedPacket_Type_Info();
                Global.SendLuaMsg(SYSTEM, type, tiqumsg);
                break;
            case 103:
                QMRedPacketMsg.Msg_C2S_QMRedPacket_Type_Info HelpInfomsg = new QMRedPacketMsg.Msg_C2S_QMRedPacket_Type_Info();
                Global.SendLuaMsg(SYSTEM, type, HelpInfomsg);
                break;
        }
    }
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
                case 2:
                    Datetemp = Global.ProtoDeserialize<QMRedPacketMsg.Msg_S2C_QMRedPacket_Fuli_Update_Info>(msg);
                    Init();
                    break;
                case 3:
                    QMRedPacketMsg.Msg_S2C_RedPacket_Help helptemp = Global.ProtoDeserialize<QMRedPacketMsg.Msg_S2C_RedPacket_Help>(msg);
                    HelpInfo = helptemp.strVar;
                    break;
                case 7:
                    QMRedPacketMsg.Msg_S2C_RedPacket_vcoin_up_Info dattemp = Global.ProtoDeserialize<QMRedPacketMsg.Msg_S2C_RedPacket_vcoin_up_Info>(msg);
                    SumLabel.text = dattemp.nCount.ToString();
                    // The effect is shown only while the new count is positive.
                    Btn_Effect.SetActive(dattemp.nCount > 0);
                    break;
            }
        }
    }

    public override void Init(object param)
    {
        NetMessageSend(100);
        NetMessageSend(103);
        UIEventListener.Get(Btn_Info).onPress += Btn_InfoClick;
    }


    private void Init()
    {
        SumLabel.text = Datetemp.nCountMoney.ToString();
        Btn_Effect.SetActive(Datetemp.nCountMoney > 0);
        // Both VIP views are hidden on every update.
        VIPTishi.SetActive(false);
        VIPHave.SetActive(false);
        InitLog();
    }

    private void InitLog()
    {
        CreateLogItem();
        Loghigth = 0;
        for (int i = 0; i < Datetemp.logList.Count; i++)
        {
            // nTime counts seconds since the epoch; GetTime turns it into a date, and only the
            // month and day are shown.
            DateTime timetemp = GetTime(Datetemp.logList[i].nTime.ToString());
            Logstemp[i].text = "[ff8400]" + timetemp.Month + "月" + timetemp.Day + "日[FFFFFF]抢到了[00ff00]" + Datetemp.logList[i].nMoney + "[ffffff]元宝";
            Logstemp[i].gameObject.SetActive(true);
            LogItemPostionInit(Logstemp[i]);
        }
        // Runs after the loop so that labels left over from a longer earlier log are hidden.
        HideLogItem();
    }

    void CreateLogItem()
    {
        for (int i = Logstemp.Count; i < Datetemp.logList.Count; i++)
        {
            GameObject t = UnityEngine.Object.Instantiate(LogItemParfab) as GameObject;
            t.transform.SetParent(LogPartent);
            t.transform.localScale = Vector3.one;
            t.transform.localPosition = new Vector3();
            UILabel tt = t.GetComponent<UILabel>();
            Logstemp.Add(tt);
        }
    }

    float Loghigth = 0;
    void LogItemPostionInit(UILabel itemtemp)
    {
        itemtemp.transform.localPosition = new Vector3(0, -Loghigth, 0);
        // height is an integer, so a 40 px label moves the next one down 2 * 20 = 40 and a 30 px
        // label only 20.
        Loghigth = Loghigth + itemtemp.height / 16 * 20;
    }


    void HideLogItem()
    {
        // With 6 pooled labels and 4 log entries, indices 4 and 5 are hidden.
        for (int i = Datetemp.logList.Count; i < Logstemp.Count; i++)
        {
            Logstemp[i].gameObject.SetActive(false);
        }
    }




    /// <summary>
    /// Stays null until the talkid 3 reply arrives, so pressing the info button before then passes
    /// null to ShowHelp.
    /// </summary>
    string HelpInfo;
    public void Btn_InfoClick(GameObject g, bool ispress)
    {
        // The help shows while the button is held down and closes when it is released.
        if (ispress)
        {
            PubHelp.Instance.ShowHelp("红包说明", HelpInfo, 150, "Default", 792, 412, 1.0f);
            Global.OpenCloseSound();
        }
        else
        {
            PubHelp.Instance.Close();
        }
    }


    public void Btn_TiQuClick()
    {
        Global.OpenCloseSound();
        NetMessageSend(102);
    }

    DateTime GetTime(string timestr)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Appending seven zeros multiplies the seconds by 10,000,000, the number of 100 ns ticks
        // in a second. For example, 86400 becomes 864000000000 ticks, one day after the start
        // date. A value that is not all digits makes long.Parse throw.
        long lTime = long.Parse(timestr + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dtStart.Add(toNow);
    }
}
