/*
 * Shows the stats of one entry of mMap.mGhosts on NGUI labels and sliders, then hands it on to an
 * equipment panel. Awake subscribes the handler to S_C_Slave_Info_Ntfy and OnDestroy unsubscribes
 * it. Start first calls the handler with null, which returns at once, then Init sends
 * Slave_Info_Req for OtherPlayerStatus.MasterName. The notification's parameter is the ghost's
 * key: each stat is read from that ghost and formatted, and the key goes on to
 * roleEquipPanel.InitStart.
 */
using UnityEngine;
using AFEngine;



public class OthersjAttribute : CustomBehavior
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

    //新属性
    public UILabel DeCrit;
    public UILabel CritInjureFree;
    public UILabel POW;
    public UILabel CRIT_R;
    public UILabel CRIT_V;
    public UILabel mPower;
    public OthersjRolePanel roleEquipPanel;
    void Awake()
    {
        // Removed again in OnDestroy, so a destroyed panel no longer receives this notification.
        AFEngine.MsgDispatch.AddListener(InterMsgID.S_C_Slave_Info_Ntfy, S_C_Slave_Info_Ntfy);
    }
    void OnDestroy() 
    {
        AFEngine.MsgDispatch.RemoveListener(InterMsgID.S_C_Slave_Info_Ntfy, S_C_Slave_Info_Ntfy);
    }
    void Start()
    {
        // A null parameter makes the handler return before touching any label, so this call leaves
        // the labels' current text in place.
        S_C_Slave_Info_Ntfy(null);
        Init();
    }
    void Init(object param = null)
    {
      
        if (!string.IsNullOrEmpty(OtherPlayerStatus.MasterName))
        {
            // The request is only sent when a master name is set; otherwise an error is logged and
            // the labels keep their values.
            Global.mInterClient.Slave_Info_Req(OtherPlayerStatus.MasterName);
        }
        else
        {
            Debug.LogError("pet master name is empty!");
        }

    }

    void S_C_Slave_Info_Ntfy(object param = null)
    {
        // The parameter must box an int: its ToString is the key into mGhosts, and the same object
        // is unboxed to int for InitStart, so any other type fails there.
        if (param == null||Global.mInterClient.mMap.mGhosts == null)
        {
            return;
        }
        var ghost = Global.mInterClient.mMap.mGhosts[param.ToString()];
        var hp = ghost.mHp;
        var mxHP = ghost.mMaxHp;
        var mp = ghost.mMp;
        var mxMp = ghost.mMaxMp;
        var aC = ghost.mAC;
        var mxAC = ghost.mMaxAC;
        var mAC = ghost.mMAC;
        var mxMAC = ghost.mMaxMAC;

        var dC = ghost.mDC;
        var mxDC = ghost.mMaxDC;

        var mC = ghost.mMC;
        var mxMC = ghost.mMaxMC;

        var sC = ghost.mSC;
        var mxSC = ghost.mMaxSC;

        var dod = ghost.mDodge;
        var mAccuracy = ghost.mAccuracy;
        var mCritical = ghost.mCritical;
        var mCritRate = ghost.mCritRate;
        var mLuckyValue = ghost.mLuckyValue;
        var mDeCrit = ghost.mDeCrit;
        var mCritInjureFree = ghost.mCritInjureFree;
        SetAttPanelHP(hp, mxHP);
        SetAttPanelMP(mp, mxMp);
        SetAttPanelEXP(100, 1000);
        AC.text = aC + "-" + mxAC;
        MAC.text = mAC + "-" + mxMAC;
        DC.text = dC + "-" + mxDC;
        MC.text = mC + "-" + mxMC;
        SC.text = sC + "-" + mxSC;
        DOD.text = dod.ToString();
        ACC.text = mAccuracy.ToString();
        LUCK.text = mLuckyValue.ToString();
        POW.text = (ghost.mLife_Recovery / 1000).ToString();
        int totalPower = 0;
        // Power shows the upper value of the job's main attack stat: job 100 uses mxDC, 101 mxMC,
        // 102 mxSC, and any other job shows 0.
        if (ghost.mGhostJob == 100)//战士
        {
            totalPower = mxDC;
        }
        if (ghost.mGhostJob == 101)//法师
        {
            totalPower = mxMC;
        }
        if (ghost.mGhostJob == 102)//道士
        {
            totalPower = mxSC;
        }
        if (mPower != null)
        {
            mPower.text = totalPower.ToString();
        }
        // The rate is divided by 100 and printed with two decimals, e.g. 1550 gives "15.50%".
        // CritInjureFree uses the same scale.
        CRIT_R.text = (mCritRate / 100f).ToString("#0.00") + "%";
        CRIT_V.text = (mCritical).ToString();
        DeCrit.text = mDeCrit.ToString();
        CritInjureFree.text = (mCritInjureFree / 100f).ToString("#0.00") + "%";
        roleEquipPanel.InitStart((int)param, ghost.mName, ghost.mLevel);
    }

    /// <summary>
    /// Shows "cur/max" and sets the slider to their ratio clamped to 0..1. A max of 0 gives 0, and
    /// 150/100 gives 1. The MP and EXP helpers follow the same steps.
    /// </summary>
    void SetAttPanelHP(int cur, int mxa)
    {
        HP.text = cur + "/" + mxa;
        float s = 0;
        if (mxa != 0)
        {
            s = (float)cur / (float)mxa;
        }
        if (s < 0) s = 0;
        if (s > 1) s = 1;
        HP_Slider.value = s;
    }
    void SetAttPanelMP(int cur, int mxa)
    {
        MP.text = cur + "/" + mxa;
        float s = 0;
        if (mxa != 0)
        {
            s = (float)cur / (float)mxa;
        }
        if (s < 0) s = 0;
        if (s > 1) s = 1;
        MP_Slider.value = s;
    }
    void SetAttPanelEXP(long cur, long mxa)
    {
        EXP.text = cur + "/" + mxa;
        float s = 0;
        if (mxa != 0)
        {
            s = (float)cur / (float)mxa;
        }
        if (s < 0) s = 0;
        if (s > 1) s = 1;
        EXP_Slider.value = s;
    }
}
