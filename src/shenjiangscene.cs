/*
 * Drives the companion HUD panel from the state held in SQCtrl.Instance. Awake creates that
 * controller and subscribes to numeric network messages and named dispatch events, and each named
 * event repaints one part of the panel from SQCtrl fields. Start repaints everything and looks up
 * a pending guide step. Clicking the state button can start a 15-second lockout coroutine. A
 * relive notice starts a per-second countdown that decrements SQCtrl's own counter and then asks
 * SQCtrl to send a relive request. The guide step found in Start is shown only when the
 * "Start_WuHun_Guide" event fires, and its click handler opens the companion window.
 */
using UnityEngine;
using System.Collections;
using AppDto;
using LuaInterface;
using System.Collections.Generic;
using LuaFramework;
using System.IO;
using AFEngine;

public class shenjiangscene : MonoBehaviour
{
    public GameObject mContent;
    public UISprite Photo;
    public UILabel Level;
    public UILabel Power;
    public UISprite StateSp;
    public UILabel State;

    public UILabel HPLabel;
    public UISprite HPSprite;
    public UISprite ExpSprite;
    public UISprite jobSp;
    public UILabel reliveCd;
    public UILabel Cd2;
    public GameObject redPoint;

    /// <summary>
    /// Set while the state-change lockout is counting down; ChangeState refuses clicks while it is
    /// true. CSCD holds the seconds left in that lockout.
    /// </summary>
    private bool isCSCDOk = false;
    private int CSCD = 15;

    private bool ShowGuide = false;//新手免费所有引导只弹出一次
    public Transform GuideOpenAttr;
    private GuideManager.GuideIdentify CurrentGuideIdentify;
    private int CurrentGuideId = -1;

    void Awake()
    {
        Global.uiMsgReceive.mNoticeSystem.Register("武魂",redPoint);
        // A new SQCtrl is assigned each time this component wakes, and every handler below reads
        // through it, so it must be in place before Start calls Fresh.
        SQCtrl.Instance = new SQCtrl();
        // Clicks are caught on the parent objects of the portrait and the state label, not on the
        // widgets themselves.
        UIEventListener.Get(Photo.transform.parent.gameObject).onClick = OpenShenJiang;
        UIEventListener.Get(State.transform.parent.gameObject).onClick = ChangeState;

        //网络监听
        MsgDispatch.AddListener(16406, cResCommonLuaMsg);


        MsgDispatch.AddListener(16134, cNotifyItemChange);
        MsgDispatch.AddListener(16434, S_C_Slave_Info_Ntfy);

        MsgDispatch.AddListener("Slave_nJobGenderSpecified", mSetJobMsg);
        MsgDispatch.AddListener("Slave_mNameSpecified", mNameSpecified);
        MsgDispatch.AddListener("Slave_nLevelSpecified", nLevelSpecified);
        MsgDispatch.AddListener("Slave_nPowerSpecified", nPowerSpecified);
        MsgDispatch.AddListener("Slave_nHPSpecified", nHPSpecified);
        MsgDispatch.AddListener("Slave_nMpSpecified", nMpSpecified);
        MsgDispatch.AddListener("Slave_nStateSpecified", nStateSpecified);
        MsgDispatch.AddListener("Slave_nReliveCdSpecified", sjReliveCd);

        MsgDispatch.AddListener("RUNE_external_FRESH_RP", SetSJRedPointAct);
        MsgDispatch.AddListener("Slave_Reset_Info", ResetSJ);
        MsgDispatch.AddListener("Slave_CharacterLoad_Info", CharacterLoadInfo);
        //引导
        MsgDispatch.AddListener("Start_WuHun_Guide",StartGuideFirst);
    }

    void Start()
    {
        Fresh();
        InitCurrentGuide();
    }

    /// <summary>
    /// Handles a generic reply whose payload is a dictionary with "windowid", "talkid" and "msg"
    /// entries. Only talkid 100 under the two window ids is acted on, and its msg is handed to an
    /// SQCtrl parser as a Stream. The casts require the boxed values to be an int and a Stream.
    /// </summary>
    void cResCommonLuaMsg(object param)
    {
        object obj;
        object obj2;
        object obj3;

        Dictionary<object, object> DicParam = param as Dictionary<object, object>;
        if (DicParam.TryGetValue("windowid", out obj))
        {
            switch ((int)obj)
            {
                case 10057:

                    if (DicParam.TryGetValue("talkid", out obj2))
                    {
                        switch ((int)obj2)
                        {
                            case 100:
                                if (DicParam.TryGetValue("msg", out obj3))
                                {
                                    if (null != obj3)
                                    {
                                        SQCtrl.Instance.FuWen_Pos_Info((Stream)obj3);

                                    }
                                    break;
                                }

                                break;
                        }
                    }

                    break;
                case 10058:
                    //神将信息

                    if (DicParam.TryGetValue("talkid", out obj2))
                    {
                        switch ((int)obj2)
                        {
                            case 100:
                                if (DicParam.TryGetValue("msg", out obj3))
                                {
                                    if (null != obj3)
                                    {
                                        SQCtrl.Instance.Slave_Info((Stream)obj3);

                                    }
                                }

                                // This runs even when msg is absent or null, so panel visibility
                                // and button state are recomputed on every such reply.
                                MsgSetSlaveInfo();
                                break;
                        }
                    }

                    break;
                default:
                    break;
            }
        }
    }

    void cNotifyItemChange(object param)
    {
        SQCtrl.Instance.cNotifyItemChange();
    }
    void S_C_Slave_Info_Ntfy(object param)
    {
        SQCtrl.Instance.S_C_Slave_Info_Ntfy();
    }

    void Fresh()
    {
        nJobGenderSpecified();
        nLevelSpecified();
        nPowerSpecified();
        nStateSpecified();
        nHPSpecified();
        nMpSpecified();
        mSetJobIcon();
    }
    void nLevelSpecified(object param = null)
    {
        // The level change is reported to FunctionManager before the label is updated.
        FunctionManager.Instance.OnLevelChange();
        Level.text = SQCtrl.Instance.nLevel.ToString();
    }
    void nPowerSpecified(object param = null)
    {
        Power.text = "[ffc800]攻击力：" + SQCtrl.Instance.nPower;
    }
    void nHPSpecified(object param = null)
    {
        // The fill ratio is clamped to [0.01, 1], so the bar never looks fully empty. For example,
        // 30/200 gives 0.15, 0/200 or a maxHP of 0 gives 0.01, and 250/200 gives 1. The label
        // still shows the raw numbers.
        float hp = 0f;
        if (SQCtrl.Instance.maxHP != 0)
        {
            hp = (float)SQCtrl.Instance.nHP / SQCtrl.Instance.maxHP;
        }
        if (hp < 0.01f)
        {
            hp = 0.01f;
        }
        if (hp > 1f)
        {
            hp = 1f;
        }
        HPSprite.fillAmount = hp;
        HPLabel.text = SQCtrl.Instance.nHP + "/" + SQCtrl.Instance.maxHP;
    }

    void nMpSpecified(object param = null)
    {
        // Uses the same [0.01, 1] clamp as the HP bar, but writes into ExpSprite.
        float mp = 0f;
        if (SQCtrl.Instance.maxMP != 0)
        {
            mp = (float)SQCtrl.Instance.nMP / SQCtrl.Instance.maxMP;
        }
        if (mp < 0.01f)
        {
            mp = 0.01f;
        }

        if (mp > 1f)
        {
            mp = 1f;
        }
        ExpSprite.fillAmount = mp;
    }

    void mNameSpecified(object param = null)
    {
        Debug.LogFormat("神将名字：<color=red>{0}</color>", SQCtrl.Instance.mName);
    }

    void mSetJobMsg(object param = null)
    {
        mSetJobIcon();
        nJobGenderSpecified();
    }

    void mSetJobIcon(object param = null)
    {
        jobSp.spriteName = Global.GetRoleJobSpriteName(SQCtrl.Instance.nJob);
    }

    void nJobGenderSpecified(object param = null)
    {
        // The portrait is chosen by gender code 200 or 201 and job code 101 or 102. Any other job
        // uses the soldier sprite for that gender, and an unknown gender falls back to the male
        // soldier sprite whatever the job.
        switch (SQCtrl.Instance.nGender)
        {
            case 200:
                switch (SQCtrl.Instance.nJob)
                {
                    case 101:
                        Photo.spriteName = "MaleMaster";
                        break;
                    case 102:
                        Photo.spriteName = "MalePriests";
                        break;
                    default:
                        Photo.spriteName = "MaleSoldiers";
                        break;
                }
                break;
            case 201:
                switch (SQCtrl.Instance.nJob)
                {
                    case 101:
                        Photo.spriteName = "FemaleMaster";
                        break;
                    case 102:
                        Photo.spriteName = "FemalePriests";
                        break;
                    default:
                        Photo.spriteName = "FemaleSoldiers";
                        break;
                }
                break;

            default:
                Photo.spriteName = "MaleSoldiers";
                break;
        }
    }

    void nStateSpecified(object param = null)
    {
        // Besides setting the label, this writes isLive and isInScenes back into SQCtrl. An
        // unrecognised state code counts as neither alive nor in the scene.
        switch (SQCtrl.Instance.nState)
        {
            case 200://待命
                State.text = "待命";
                SQCtrl.Instance.isLive = true;
                SQCtrl.Instance.isInScenes = true;
                break;
            case 201://阵亡
                State.text = "阵亡";
                SQCtrl.Instance.isLive = false;
                SQCtrl.Instance.isInScenes = false;
                break;
            case 202://出战
                State.text = "出战";
                SQCtrl.Instance.isLive = true;
                SQCtrl.Instance.isInScenes = false;
                break;
            default://召唤
                State.text = "召唤";
                SQCtrl.Instance.isLive = false;
                SQCtrl.Instance.isInScenes = false;
                break;
        }
    }

    void ChangeState(GameObject obj)
    {
        // While the lockout runs, a click only shows an alert.
        if (isCSCDOk)
        {
            Global.Alert("神将出战时间冷却中！");
            return;
        }

        // The lockout starts only when the state was 200 at the moment of the click. The request
        // still goes ahead below.
        if (SQCtrl.Instance.nState == 200)
        {
            CSCD = 15;
            isCSCDOk = true;
            StartCoroutine("ChangeStateCd");
        }

        // An nID of 0 opens the companion window instead of sending a state change.
        if (SQCtrl.Instance.nID == 0)
        {
            OpenShenJiang();
        }
        else
        {
            SQCtrl.Instance.Set_Slave_State();
        }
    }

    IEnumerator ChangeStateCd()
    {
        // Each pass shows CSCD, greys both sprites, waits a second and decrements. Starting from
        // 15, the label counts 15 down to 1 over 15 seconds. When CSCD reaches 0, ResetCSCD clears
        // the flag and the loop ends.
        while (isCSCDOk)
        {
            if (CSCD > 0)
            {
                Cd2.gameObject.AFShow();
                Cd2.text = CSCD.ToString();
                StateSp.color = Color.gray;
                Photo.color = Color.gray;
            }
            else
            {
                ResetCSCD();
            }

            yield return new WaitForSeconds(1f);
            CSCD--;
        }
    }

    void ResetCSCD()
    {
        // Also called from sjReliveCd, so a relive notice cancels any running lockout and restores
        // the colours.
        CSCD = 0;
        isCSCDOk = false;
        Cd2.gameObject.AFHide();
        StateSp.color = Color.white;
        Photo.color = Color.white;
        StopCoroutine("ChangeStateCd");
    }

    void OpenShenJiang(GameObject obj = null)
    {
        SQCtrl.Instance.Open_Slave();
    }

    void sjReliveCd(object param = null)
    {
        ResetCSCD();
        if (SQCtrl.Instance.nReliveCd > 0)
        {
            // Stopping before starting keeps two countdowns from decrementing nReliveCd at once.
            StopCoroutine("ReliveCd");
            StartCoroutine("ReliveCd");
        }
    }

    IEnumerator ReliveCd()
    {
        // Counts down SQCtrl.Instance.nReliveCd itself, so the shared value changes here. With
        // nReliveCd at 3, the label shows 3, 2 and 1 at one-second steps. On the fourth second the
        // label hides, the colour resets and ReliveSendMsg is called.
        while (true)
        {
            yield return new WaitForSeconds(1f);
            if (SQCtrl.Instance.nReliveCd > 0)
            {
                Photo.color = Color.gray;
                reliveCd.gameObject.SetActive(true);
                reliveCd.text = SQCtrl.Instance.nReliveCd.ToString();
                SQCtrl.Instance.nReliveCd--;
            }
            else
            {
                reliveCd.gameObject.SetActive(false);
                Photo.color = Color.white;
                SQCtrl.Instance.ReliveSendMsg();
                StopCoroutine("ReliveCd");
            }
        }
    }

    private void SetSJRedPointAct(object param = null)
    {
        // Stores the rune status under its own notice name, then shows the dot if either of the
        // two notice names is set.
        Global.uiMsgReceive.mNoticeSystem.SetStatus(SQCtrl.Instance.GetRuneRP() ? 1 : 0, "符文");
        redPoint.SetActive(Global.uiMsgReceive.mNoticeSystem.GetStatusByName("武魂") == 1 || Global.uiMsgReceive.mNoticeSystem.GetStatusByName("符文") == 1);
    }

    private void ResetSJ(object param = null)
    {
        mContent.SetActive(false);
        if (HDTSController.Instance != null)
        {
            HDTSController.Instance.UpdateButtonState("神将");
        }
    }

    private void CharacterLoadInfo(object param = null)
    {
        // Schedules the window to open after 5 seconds. MsgSetSlaveInfo cancels that pending open
        // once GetHaveSJ is true.
        if (Global.CheckFunActive("神将"))
        {
            StartCoroutine("OpenSJUIPanel");
        }
    }

    private void MsgSetSlaveInfo()
    {
        if (HDTSController.Instance != null)
        {
            HDTSController.Instance.UpdateButtonState("神将");
        }
        // The content is shown only while GetHaveSJ is true.
        mContent.SetActive(SQCtrl.Instance.GetHaveSJ);

        if (SQCtrl.Instance.GetHaveSJ)
        {
            StopCoroutine("OpenSJUIPanel");
        }
    }

    IEnumerator OpenSJUIPanel()
    {
        yield return new WaitForSeconds(5f);
        SQCtrl.Instance.Open_Slave();
    }

    //引导
    private void InitCurrentGuide()
    {
        // The guide id is kept only when it can trigger with a type other than -1. Otherwise
        // CurrentGuideId stays -1, and StartGuide does nothing.
        if (GuideManager.GuideEnd) { return; }
        int guideID = -1;
        int guideType = 0;
        guideID = GuideManager.Instance().GetGuideID(GuideManager.GuideType.IntType, GuideManager.GuideIdentify.TaskWH3);

        if (GuideManager.Instance().IsTriggerGuideID(guideID, ref guideType))
        {
            if (guideType != -1)
            {
                CurrentGuideIdentify = GuideManager.GuideIdentify.TaskWH3;
                CurrentGuideId = guideID;
            }
        }
    }

    private void StartGuideFirst(object param = null)
    {
        StartGuide();
    }
    private void StartGuide()
    {
        // The highlight is shown only for guide type 0, at GuideOpenAttr. OpenSJClick_Guide is
        // passed by name as the callback on this GameObject.
        if (GuideManager.GuideEnd || CurrentGuideId == -1) { return; }
        int guideType = 0;
        if (GuideManager.Instance().IsTriggerGuideID(CurrentGuideId, ref guideType))
        {
            if (guideType == 0)
            {
                GuideManager.Instance().ShowGuide(CurrentGuideId, GuideOpenAttr.position, "", 80, 80, 2, this.gameObject, "OpenSJClick_Guide", null, "", 0, 0, false, false);
            }
            ShowGuide = true;
        }
    }

    private void OpenSJClick_Guide()
    {
        // Closing the step and setting isGuideOpen to 1 hands the guide on to sjAttribute, which
        // checks for that value.
        GuideManager.Instance().CloseGuide(CurrentGuideId, true);
        SQCtrl.Instance.isGuideOpen = 1;
        OpenShenJiang();
    }
}
