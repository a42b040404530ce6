/*
 * Fills the attribute panel from the main character's SJAttribute dictionary, both at Start and on
 * message 16434. The HP, MP and EXP bars are also updated from SQCtrl when their named events
 * fire. Listeners added in Awake are removed in OnDestroy. While SQCtrl.Instance.isGuideOpen is 1,
 * Start records the TaskWH4 guide step and each full refresh tries to show it. Clicking it sets
 * isGuideOpen to 2 and opens the menu window.
 */
using UnityEngine;
using AppDto;
using LuaInterface;
using AF.Login;
using AF.MJ;
using AFEngine;

public class sjAttribute : MonoBehaviour
{
    public UILabel HP;
    public UISlider HP_Slider;
    public UILabel MP;
    public UISlider MP_Slider;
    public UILabel EXP;
    public UISlider EXP_Slider;

    public UILabel AC;
    public UILabel MAC;
    public UILabel DC;
    public UILabel MC;
    public UILabel SC;
    public UILabel DOD;
    public UILabel ACC;
    public UILabel LUCK;
    public UILabel KangBao;
    public UILabel BaoJiMianShang;
    public UILabel POW;
    public UILabel CRIT_R;
    public UILabel CRIT_V;

    public UILabel mPower;

    private bool ShowGuide = false;//新手免费所有引导只弹出一次
    private GuideManager.GuideIdentify CurrentGuideIdentify;
    private int CurrentGuideId = -1;

    void Awake ()
    {
        MsgDispatch.AddListener(16434, S_C_Slave_Info_Ntfy);
        MsgDispatch.AddListener("Slave_nHPSpecified", UpdataHp);
        MsgDispatch.AddListener("Slave_nMpSpecified", UpdataMp);
        MsgDispatch.AddListener("Slave_nEXPSpecified", UpdataEXP);
    }

    void OnDestroy()
    {
        MsgDispatch.RemoveListener(16434, S_C_Slave_Info_Ntfy);
        MsgDispatch.RemoveListener("Slave_nHPSpecified", UpdataHp);
        MsgDispatch.RemoveListener("Slave_nMpSpecified", UpdataMp);
        MsgDispatch.RemoveListener("Slave_nEXPSpecified", UpdataEXP);

        // If the guide is still at stage 1 when the panel is destroyed, its step is closed here.
        if (SQCtrl.Instance.isGuideOpen == 1) { GuideManager.Instance().CloseGuide(CurrentGuideId, true); }
    }

    void Start()
    {
        // InitCurrentGuide runs before the first refresh, so the StartGuide call at the end of
        // S_C_Slave_Info_Ntfy already has the guide id.
        if (SQCtrl.Instance.isGuideOpen == 1) { InitCurrentGuide(); }
        S_C_Slave_Info_Ntfy();
    }

    void S_C_Slave_Info_Ntfy(object param = null)
    {
        // Returns without touching the panel until a client and a main character exist. Paired
        // stats are then shown as "min-max" ranges.
        if (Global.mInterClient == null)
            return;
        if (Global.mInterClient.mMainCharacter == null)
            return;
        int hp = Global.mInterClient.mMainCharacter.SJAttribute["hp"];
        int maxhp = Global.mInterClient.mMainCharacter.SJAttribute["maxhp"];

        int mp = Global.mInterClient.mMainCharacter.SJAttribute["mp"];
        int maxmp = Global.mInterClient.mMainCharacter.SJAttribute["maxmp"];

        int acmin = Global.mInterClient.mMainCharacter.SJAttribute["ac"];
        int acmax = Global.mInterClient.mMainCharacter.SJAttribute["maxac"];

        int macmin = Global.mInterClient.mMainCharacter.SJAttribute["mac"];
        int macmax = Global.mInterClient.mMainCharacter.SJAttribute["maxmac"];

        int dcmin = Global.mInterClient.mMainCharacter.SJAttribute["dc"];
        int dcmax = Global.mInterClient.mMainCharacter.SJAttribute["maxdc"];

        int mcmin = Global.mInterClient.mMainCharacter.SJAttribute["mc"];
        int mcmax = Global.mInterClient.mMainCharacter.SJAttribute["maxmc"];

        int scmin = Global.mInterClient.mMainCharacter.SJAttribute["sc"];
        int scmax = Global.mInterClient.mMainCharacter.SJAttribute["maxsc"];

        int dod = Global.mInterClient.mMainCharacter.SJAttribute["dodge"];
        int acc = Global.mInterClient.mMainCharacter.SJAttribute["accuracy"];
        int crit_v = Global.mInterClient.mMainCharacter.SJAttribute["critvalue"];
        int crit_r = Global.mInterClient.mMainCharacter.SJAttribute["critrate"];
        int luc = Global.mInterClient.mMainCharacter.SJAttribute["lucky"];
        int kangbao = Global.mInterClient.mMainCharacter.SJAttribute["mDeCrit"];
        int baoji = Global.mInterClient.mMainCharacter.SJAttribute["mCritInjureFree"];

        SetAttPanelHP(hp, maxhp);
        SetAttPanelMP(mp, maxmp);
        // EXP comes from SQCtrl, not from the SJAttribute dictionary.
        UpdataEXP();
        AC.text = acmin + "-" + acmax;
        MAC.text = macmin + "-" + macmax;
        DC.text = dcmin + "-" + dcmax;
        MC.text = mcmin + "-" + mcmax;
        SC.text = scmin + "-" + scmax;

        DOD.text = dod.ToString();
        ACC.text = acc.ToString();
        LUCK.text = luc.ToString();

        // Integer division by 1000 drops the remainder, so a stored 2500 shows as "2".
        POW.text = ((Global.mInterClient.mMainCharacter.SJAttribute["lifer_ecovery"]) / 1000).ToString();
        if (mPower != null)
        {
            mPower.text = SQCtrl.Instance.nPower.ToString();
        }

        // The rate is stored in hundredths of a percent: 1234 shows as "12.34%". The "#0.00"
        // format keeps at least one integer digit, so 5 shows as "0.05%".
        CRIT_R.text = (crit_r / 100f).ToString("#0.00") + "%";
        CRIT_V.text = crit_v.ToString();

        KangBao.text = kangbao.ToString();
        BaoJiMianShang.text = (baoji / 100f).ToString("#0.00") + "%";
        // The guide is retried on every refresh while it is at stage 1.
        if(SQCtrl.Instance.isGuideOpen==1){StartGuide();	}
    }

    void UpdataHp(object param = null)
    {
        SetAttPanelHP(SQCtrl.Instance.nHP, SQCtrl.Instance.maxHP);
    }
    void UpdataMp(object param = null)
    {
        SetAttPanelMP(SQCtrl.Instance.nMP, SQCtrl.Instance.maxMP);
    }
    void UpdataEXP(object param = null)
    {
        SetAttPanelEXP(SQCtrl.Instance.nExp, SQCtrl.Instance.maxExp);
    }


    void SetAttPanelHP(int cur, int mxa)
    {
        // The text shows the raw values, while the slider is clamped to [0, 1]. A maximum of 0
        // gives an empty slider, and 150/100 gives a full one.
        HP.text = cur + "/" + mxa;
        float hp = 0f;
        if (mxa != 0)
        {
            hp = (float)cur / mxa;
        }
        if (hp < 0f)
        {
            hp = 0f;
        }
        if (hp > 1f)
        {
            hp = 1f;
        }
        HP_Slider.value = hp;
    }

    void SetAttPanelMP(int cur, int mxa)
    {
        MP.text = cur + "/" + mxa;
        float hp = 0f;
        if (mxa != 0)
        {
            hp = (float)cur / mxa;
        }
        if (hp < 0f)
        {
            hp = 0f;
        }
        if (hp > 1f)
        {
            hp = 1f;
        }
        MP_Slider.value = hp;
    }
    /// <summary>
    /// Takes long values because experience can exceed the int range. The ratio is computed in
    /// float.
    /// </summary>
    void SetAttPanelEXP(long cur, long mxa)
    {
        EXP.text = cur + "/" + mxa;
        float hp = 0f;
        if (mxa != 0)
        {
            hp = (float)cur / mxa;
        }
        if (hp < 0f)
        {
            hp = 0f;
        }
        if (hp > 1f)
        {
            hp = 1f;
        }
        EXP_Slider.value = hp;
    }

    public void GetStrongClick()
    {
        UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("我要变强", null, null, "menu_nolist"));
    }

    //引导
    private void InitCurrentGuide()
    {
        if (GuideManager.GuideEnd) { return; }
        int guideID = -1;
        int guideType = 0;
        guideID = GuideManager.Instance().GetGuideID(GuideManager.GuideType.IntType, GuideManager.GuideIdentify.TaskWH4);
        if (GuideManager.Instance().IsTriggerGuideID(guideID, ref guideType))
        {
            if (guideType != -1)
            {
                CurrentGuideIdentify = GuideManager.GuideIdentify.TaskWH4;
                CurrentGuideId = guideID;
            }
        }
    }

    private void StartGuide(Transform tran = null)
    {
        // The highlight appears only for guide type 0, and only if the menu button transform can
        // be found.
        if (GuideManager.GuideEnd || CurrentGuideId == -1) { return; }
        int guideType = 0;
        if (GuideManager.Instance().IsTriggerGuideID(CurrentGuideId, ref guideType))
        {
            if (guideType == 0)
            {
                if (AfWindowMgr.Instance.GetBtnTranform("武魂") != null)
                {
                    GuideManager.Instance().ShowGuide(CurrentGuideId, AfWindowMgr.Instance.GetBtnTranform("武魂").position, "", 140, 80, 2, this.gameObject, "OpenWHClick_Guide", null, "", 0, 0, false, true);
                }
            }
            ShowGuide = true;
        }
    }

    private void OpenWHClick_Guide()
    {
        GuideManager.Instance().CloseGuide(CurrentGuideId, true);
        // Stage 2 marks that this step is done before the menu window opens.
        SQCtrl.Instance.isGuideOpen = 2;
        UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("武魂", null, null, "menu_csby_shenjiang"));
    }
}
