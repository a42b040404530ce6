/*
 * Runs the client's automatic fighting each frame. Update looks for a monster every half second
 * while an auto-fight state or the one-attack flag is set. While a main target exists it also
 * picks up items, chooses and casts skills, drinks potions and keeps the hook button's look in
 * line with DisplayMap.mAutoFightState. Most shared state lives in static DisplayMap fields. Hook,
 * BeginHook and StopHook switch the mode; BeginHook schedules StartAutoFight half a second later,
 * which records the current position as the hook point that FindMonster pulls the character back
 * to. Skill cooldowns arrive through the BeginSkillCD message into cdMaps and are counted down in
 * UpdateCD, while player event 6 triggers the escape and random-item checks.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using System.Collections.Generic;
using AF.DATA;
using AF.UI;


/// <summary>
/// One instance is expected per scene object that also carries an XmlDataParse component, which
/// Start fetches and the pickup and search logic depend on.
/// </summary>
public class HookController : MonoBehaviour {
	

    /// <summary>
    /// ChangeHookButtonEffect swaps this sprite between "skill_auto_1" while hooking and
    /// "skill_auto_2" otherwise.
    /// </summary>
    public UISprite mHookButtonSP;
	public GameObject mHookingEffect;
	[HideInInspector] public int mRandomProHPHighTick;	
	[HideInInspector] public int mEscapeProHPHighTick;	
	/// <summary>
	/// Refreshed from Global.getTime at the start of every Update, before any auto logic runs.
	/// </summary>
	[HideInInspector] public uint mNowTime;	
    
    /// <summary>
    /// This tracks only what the button shows and is flipped only by ChangeHookButtonEffect, so it
    /// can briefly differ from DisplayMap.mAutoFightState until AutoHookAndCancel brings the two
    /// back in line.
    /// </summary>
    private bool mIsHooking = false;
    private bool isChangeingHook = false;
	
	/// <summary>
	/// Zero means no potion is chosen; CheckHPMPItem and FindDefaultHp fill these, and reset them
	/// to 0 when the stack runs out.
	/// </summary>
	[HideInInspector] public int UseHPItemID = 0;
	[HideInInspector] public int UseMPItemID = 0;
    
	/// <summary>
	/// Keys 106 and 107 are added in Awake, and Tick100 and AutoUseSkillAnyTime index them
	/// directly, so those keys must exist before Update runs; SetSkillTime sets an entry back to
	/// false.
	/// </summary>
	[HideInInspector]
	public Dictionary<int, bool> hasBuff =  new Dictionary<int, bool>();
	
	#region
	[HideInInspector] public int mRandomProHPLowTime = 20;
	[HideInInspector] public int mEscapeHPLowTime = 20;
    //普通自动补血
	[HideInInspector] public int mNormalAutoHPHighBP = 60;// % 停止补血
	[HideInInspector] public int mNormalAutoHPHighGP = 2;
    //普通自动补蓝
	[HideInInspector] public int mNormalAutoMPHighBP = 60;// % 停止补蓝
	[HideInInspector] public int mNormalAutoMPHighGP = 2;
    //特殊挂机红蓝
	[HideInInspector] public int mSpecialAutoHPLowBP = 25;// % 使用回血道具
	[HideInInspector] public int mSpecialAutoMPLowBP = 25;// % 使用回蓝道具
	[HideInInspector] public int mSpecialAutoHPLowGP = 2;
	[HideInInspector] public int mSpecialAutoMPLowGP = 2;
	[HideInInspector] public int mRandomLowHPBP = 60;// %使用随机道具HP
	[HideInInspector] public int mEscapeLowHPBP = 20;// %挂机使用飞行道具HP

	/// <summary>
	/// Start fills this with 21 flags (1 everywhere except indexes 9 and 10); CheckHookFlag
	/// compares an entry with 1, and FindMonster reads index 8.
	/// </summary>
	[HideInInspector]
	public List<int> mHookSelectedList = new List<int>();
	#endregion
	
	/// <summary>
	/// Reads DisplayMap.mTarget without a null check, so it may only be evaluated while a target
	/// exists, which Update ensures before calling the skill code.
	/// </summary>
	bool mCanAttack{get{return DisplayMap.mTarget.mState != 5 && DisplayMap.mTarget.mState != 4 ;}}
	
	/// <summary>
	/// Started in Start and reset after every cast, so the USESKILLTICK interval measures the time
	/// since the last automatic cast.
	/// </summary>
	private TimeInterval mTimeInterval = new TimeInterval();//timer to user skill
	
	/// <summary>
	/// Accumulates frame time until it reaches 0.5 s, then AutoFindMonster resets it and runs one
	/// search.
	/// </summary>
	private float mFindMonTime;// find monster Timer
	
	private float mCheckPickItemTime;	// check time to check pickItem
	
	/// <summary>
	/// The skill chosen this frame from DisplayMap.mOneSkill; 100 or less (including 0) selects the
	/// job rotation in UseSkillTick, anything higher is cast directly.
	/// </summary>
	private int mSkillID;

	/// <summary>
	/// Two-second accumulator that paces the skill-412 check in the job-101 branch of
	/// AutoUseSkillAnyTime.
	/// </summary>
	private float mCheckLLHDTime;
	private float mTimeCD = 3f;


	/// <summary>
	/// Each flag is true for the 2 seconds after its item is used and blocks another use in that
	/// window.
	/// </summary>
	private bool isRandomCDIng = false;
	private bool isEscapeCDIng = false;
    /// <summary>
    /// Static, so every controller shares it; NeedNavigate also writes navigateIndex through this
    /// same static reference.
    /// </summary>
    public static FubenNavigate fubenNavigate = new FubenNavigate();
	
	
	/// <summary>
	/// Maps a skill id to its remaining cooldown in seconds; BeginCD fills it, UpdateCD counts it
	/// down and IsInCD reads it, and a skill that is absent counts as ready.
	/// </summary>
	Dictionary<int, CDObject> cdMaps = new Dictionary<int, CDObject>();
	

	/// <summary>
	/// Both are created in Start with this controller, so they are null until Start has run.
	/// </summary>
	private HookHelper helper;
    private ItemUser itemUser;
	private XmlDataParse xmlDataParse;
	private int itemCount;
	
	/// <summary>
	/// Seeding both buff keys here, before any Update, keeps the direct hasBuff[106] and
	/// hasBuff[107] lookups from throwing KeyNotFoundException.
	/// </summary>
	void Awake()
	{
		hasBuff.Add(106,false);
		hasBuff.Add(107,false);
	}
	
	/// <summary>
	/// Builds the 21-entry selection list on every Start; indexes 9 and 10 start at 0 and all
	/// others at 1.
	/// </summary>
	void Start()
	{
		xmlDataParse = this.GetComponent<XmlDataParse>();
		helper = new HookHelper(this);
	    itemUser = new ItemUser(this);
		mTimeInterval.StartTime();
        for(int i = 0; i < 21; i++)
        {
            if (i == 9 || i == 10)
                mHookSelectedList.Add(0);
            else
                mHookSelectedList.Add(1);
        }
	}
	/// <summary>
	/// Every listener added here is removed in OnDisable, so a disabled controller does not react
	/// to target switches, player events or cooldown messages.
	/// </summary>
	private void OnEnable()
	{
		AFEngine.MsgDispatch.AddListener((int)MsgDispatch.MsgCodeDefine.TabTarget, OnTabTarget);
		AFEngine.MsgDispatch.AddListener((int)MsgDispatch.MsgCodeDefine.PlayerEvent, OnPlayerEvent);
		AFEngine.MsgDispatch.AddListener((int)MsgDispatch.MsgCodeDefine.BeginSkillCD, BeginCD);
	}
	
	private void OnDisable()
	{
		AFEngine.MsgDispatch.RemoveListener((int)MsgDispatch.MsgCodeDefine.TabTarget, OnTabTarget);
		AFEngine.MsgDispatch.RemoveListener((int)MsgDispatch.MsgCodeDefine.PlayerEvent, OnPlayerEvent);
		AFEngine.MsgDispatch.RemoveListener((int)MsgDispatch.MsgCodeDefine.BeginSkillCD, BeginCD);
	}
	
	/// <summary>
	/// Switching target with the tab message always ends the current hooking session.
	/// </summary>
	private void OnTabTarget(object param)
	{
		StopHook();
	}
	
	
	/// <summary>
	/// Step order matters: cooldowns are ticked before the skill code runs, so IsInCD sees this
	/// frame's elapsed time, and the auto steps run only while a main target exists because each
	/// one dereferences DisplayMap.mTarget.
	/// </summary>
	void Update()
	{
        if (DisplayMap.mAutoFightState != AutoFightState.AUTO_HOOKING)
        {
            // Leaving the hook state clears this flag, so a stale return-to-hook-point from an
            // earlier session cannot block FindMonster later.
            DisplayMap.mIsOutHookPoint = false;
        }
		UpdateCD();
		mNowTime = Global.getTime();
        
		if (DisplayMap.mAutoFightState != AutoFightState.AUTO_NONE || DisplayMap.mOneAttack) 
		{
			AutoFindMonster();
		}
        if (DisplayMap.mTarget != null)
        {
            AutoPickupItem();
            AutoUseSkill();
            AutoUseItem();
            AutoHookAndCancel();
        }
	}

    /// <summary>
    /// Debounces item changes: each call cancels any pending check and schedules a new one 0.1 s
    /// later, so a burst of changes leads to a single CheckHPMPItem.
    /// </summary>
    void OnItemChange(object param)
    {
        CancelInvoke("CheckHPMPItem");
        Invoke("CheckHPMPItem", 0.1f);
    }

    /// <summary>
    /// Keeps the chosen potions valid: if none is set, or the owned count of the current one drops
    /// below 1, the id is reset to 0 and the first usable owned potion is picked; if nothing
    /// qualifies, the id stays 0.
    /// </summary>
    void CheckHPMPItem()
    {
        if (UseHPItemID == 0)
        {
            FindDefaultHp();
        }
        else
        {
            if (GetItemNum(UseHPItemID) < 1)
            {
                UseHPItemID = 0;
                FindDefaultHp();
            }
        }
        if (UseMPItemID == 0)
        {
            FindDefaultMp();
        }
        else
        {
            if (GetItemNum(UseMPItemID) < 1)
            {
                UseMPItemID = 0;
                FindDefaultMp();
            }
        }
    }

    void FindDefaultHp()
    {
        // Scans in the order of ItemUser.AllHPItemID and stops at the first potion that
        // CheckUsable allows and that the bag holds, so list order sets the preference.
        foreach (var item in ItemUser.AllHPItemID)
        {
            if (CheckUsable(item))
            {
                if (GetItemNum(item) > 0)
                {
                    UseHPItemID = item;
                    break;
                }
            }
        }
    }

    void FindDefaultMp()
    {
        foreach (var item in ItemUser.AllMPItemID)
        {
            if (CheckUsable(item))
            {
                if (GetItemNum(item) > 0)
                {
                    UseMPItemID = item;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Items 1043 and 1044 are allowed only while ServerStartDay is at most 5 and 12; on day 8, for
    /// example, 1043 returns false and 1044 true, and every other id is allowed.
    /// </summary>
    bool CheckUsable(int id)
    {
        switch (id)
        {
            case 1043:
                return UIMsgReceive.instance.ServerStartDay <= 5;
            case 1044:
                return UIMsgReceive.instance.ServerStartDay <= 12;
            default:
                return true;
        }
    }

    /// <summary>
    /// Waits, then picks default potions once the target, client, character, item table and bag all
    /// exist; otherwise it starts a fresh copy with a one-second wait, so it retries once a second
    /// until the data is ready.
    /// </summary>
    IEnumerator SetDefaultHPMP(float wait = 0f)
    {
        yield return new WaitForSeconds(wait);
        if (DisplayMap.mTarget != null && Global.mInterClient != null && Global.mInterClient.mMainCharacter != null && Global.mInterClient.mItemDesp2 != null && Global.mInterClient.mMainCharacter.mItems != null)
        {

            FindDefaultHp();
            FindDefaultMp();

            StopCoroutine("SetDefaultHPMP");

        }
        else
        {
            StartCoroutine(SetDefaultHPMP(1));
        }
    }

    /// <summary>
    /// Adds up how many of TypeID the bag holds across slots 0 to 74, locking the bag first and
    /// then the item definitions. It returns 0 when any client data is missing, and bag entries
    /// whose type has no definition are skipped.
    /// </summary>
    int GetItemNum(int TypeID )
    {
        int num = 0;
        if(Global.mInterClient != null && Global.mInterClient.mItemDesp2 != null && Global.mInterClient.mMainCharacter!= null && Global.mInterClient.mMainCharacter.mItems != null)
        {
            lock(Global.mInterClient.mMainCharacter.mItems)
            {
                lock(Global.mInterClient.mItemDesp2)
                {
                    for (int i = 0; i < 75; ++i)
                    {
                        if (Global.mInterClient.mMainCharacter.mItems.ContainsKey(i))
                        {
                            InterMsg.InterItem item = (InterMsg.InterItem)Global.mInterClient.mMainCharacter.mItems[i];
                            if (Global.mInterClient.mItemDesp2.ContainsKey(item.mTypeID))
                            {
                                InterMsg.InterItemDef def = Global.mInterClient.mItemDesp2[(int)item.mTypeID];
                                // Items whose definition has SubType 9 count toward the id stored
                                // in def.mAC rather than their own type id.
                                if (def.SubType != 9)
                                {
                                    if (item.mTypeID == TypeID)
                                    {
                                        num += item.mZipNum;
                                    }
                                }
                                else
                                {
                                    if (def.mAC == TypeID)
                                    {
                                        // Such items count mZipNum times mDurationMax; 3 stacked
                                        // with mDurationMax 10 add 30 to the total.
                                        num += item.mZipNum*def.mDurationMax;
                                    }
                                }
                                
                            }
                        }
                    }
                }
            }
        }
        return num;
    }

    /// <summary>
    /// 任意时刻都可以使用的技能
    /// </summary>
    void AutoUseSkillAnyTime()
    {
        switch (Global.mInterClient.mMainCharacter.mJob)
        {
            //战士
            case 100:
                if (!hasBuff[107] && CheckSkillEnable(107) && CheckAutoPlay(107))
                {
                    Global.mInterClient.UseSkill(107, 0, 0, 0, 0);
                }
                else if (!hasBuff[106] && CheckSkillEnable(106) && CheckAutoPlay(106))
                {
                    Global.mInterClient.UseSkill(106, 0, 0, 0, 0);
                }
                break;
            //法师
            case 101:
                //力痕恒道
                if (mCheckLLHDTime < 2)
                {
                    mCheckLLHDTime += Time.deltaTime * Time.timeScale;
                }
                else
                {
                    if (CheckSkillEnable(412) && CheckAutoPlay(412) && !DisplayMap.mTarget.mMofadun)
                    {
                        Global.mInterClient.UseSkill(412, DisplayMap.mTarget.mLogicPositionX, DisplayMap.mTarget.mLogicPositionY, DisplayMap.mTarget.mParam, 0);
                        mCheckLLHDTime = 0;
                    }

                }
                break;
        }
    }

    /// <summary>
    /// Marks the buff as gone so the buff branches in AutoUseSkill, Tick100 and AutoUseSkillAnyTime
    /// may cast it again.
    /// </summary>
    public void SetSkillTime(int skillID)
    {
        hasBuff[skillID] = false;
        mTimeCD = 0;
    }
    

    

    

    /// <summary>
    /// Runs FindMonster at most once per 0.5 s; the triggering frame adds no time, so the next
    /// search needs another full half second.
    /// </summary>
    private void AutoFindMonster()
    {
        if (mFindMonTime < 0.5f)
        {
            mFindMonTime += Time.deltaTime;
        }
        else
        {
            mFindMonTime = 0;
            FindMonster();
        }
    }

    /// <summary>
    /// Recorded after each pickup attempt so CheckItemExist can test whether that item is still on
    /// the ground.
    /// </summary>
    uint mLastPickUpItemID = 0;

    private void AutoPickupItem()
    {
        // Pickup is attempted only while the target's state is 0, once per second of accumulated
        // time.
        if (DisplayMap.mTarget.mState == 0)
        {
            // This timer runs in unscaled time while the others multiply by timeScale.
            mCheckPickItemTime += Time.unscaledDeltaTime;
            if (mCheckPickItemTime >= 1)
            {
                mCheckPickItemTime = 0;
                xmlDataParse.TryPickupItem(DisplayMap.mTarget.mLogicPositionX, DisplayMap.mTarget.mLogicPositionY);
                mLastPickUpItemID = DisplayMap.mPickUpItemID;
            }
        }
    }

    /// <summary>
    /// Chooses mSkillID from DisplayMap.mOneSkill. A combined skill (IsZXCAttackFun) needs
    /// SQCtrl.Instance.isInScenes; otherwise mOneSkill is cleared with an alert and mSkillID keeps
    /// its previous value for this frame. Values up to 100 run the job rotation on the interval;
    /// higher values are cast directly, checked with isOnClick true so the auto-play restriction
    /// does not block them.
    /// </summary>
    private void AutoUseSkill()
    {
        if (DisplayMap.mStartAutoFight && !DisplayMap.mIsPickUpItem)
        {
            // This early return also skips AutoUseSkillAnyTime for the frame.
            if (XmlDataParse.mInstance.playFireWall)
                return;
			if(!DisplayMap.mIsStopDoingSth)
			{
                if (DisplayMap.mOneSkill!=0)
                {
                    if (SkillDetail.IsZXCAttackFun(DisplayMap.mOneSkill))
                    {
                        if (SQCtrl.Instance.isInScenes)
                        {
                            mSkillID = DisplayMap.mOneSkill;
                        }
                        else
                        {
                            DisplayMap.mOneSkill = 0;
                            Global.Alert("合击技能需要神将出战");
                        }
                    }
                    else
                    {
                        mSkillID = DisplayMap.mOneSkill;
                    }
                }
                else
                {
                    mSkillID = DisplayMap.mOneSkill;
                }
               
                //大于100为检测CD 和篮耗
                if (mSkillID <= 100)
                {
                    if (mTimeInterval.IsUpdateTime((int) TimeInterval.TIMEITERVALTYPE.TIMETYPE_USESKILLTICK))
                    {
                        mTimeInterval.ResetTime();
                        UseSkillTick();
                    }
                }
                else
                {
                    if (CheckSkillEnable(mSkillID,true))
                    {

                        // DisplayMap.mUseSkillNowFlag bypasses the interval for one cast and is
                        // consumed here.
                        if (mTimeInterval.IsUpdateTime((int)TimeInterval.TIMEITERVALTYPE.TIMETYPE_USESKILLTICK) || DisplayMap.mUseSkillNowFlag)
                        {
                            mTimeInterval.ResetTime();
                            DisplayMap.mUseSkillNowFlag = false;

                            //增益
                            if (mSkillID == 106 || mSkillID==107)
                            {
                                if (!hasBuff.ContainsKey(mSkillID) || !hasBuff[mSkillID])
                                    Global.mInterClient.UseSkill(mSkillID, 0, 0, 0 , 0);
                            }
                            else if ( mCanAttack)
                            {
                                // Skill 505 goes to the target's logic position through the
                                // client; every other skill goes through the target's attack call.
                                if (mSkillID == 505 && mCanAttack)
                                {
                                    Global.mInterClient.UseSkill(mSkillID, DisplayMap.mTarget.mLogicPositionX, DisplayMap.mTarget.mLogicPositionY, DisplayMap.mTarget.mParam, 0);
                                }
                                else
                                {
                                    DisplayMap.mTarget.attack(mSkillID);
                                }
                            }

                        }
                    }
                }
			}
        }
        AutoUseSkillAnyTime();
    }

    /// <summary>
    /// Jobs other than 100, 101 and 102 get no rotation, and nothing is cast while mCanAttack is
    /// false.
    /// </summary>
    void UseSkillTick()
    {
        if (mCanAttack)
        {
            switch (Global.mInterClient.mMainCharacter.mJob)
            {
                //战士
                case 100:
                    Tick100();
                    break;
                    //法师
                case 101:
                    Tick101();

                    break;
                    //道士
                case 102:
                    Tick102();
                    break;
            }
        }
        
    }

    /// <summary>
    /// Priority: skill 109 when SQCtrl is in scene; otherwise, with neither buff active, it counts
    /// targets within 5000 of AttackTarget and picks 103 or 102 for one target, or 104, 103, 102
    /// for several. With buff 106 active it calls attack(100, 106), else attack(100, 107). Skill
    /// 102 is the fallback and is not checked with CheckSkillEnable.
    /// </summary>
    void Tick100()
    {
        if (SQCtrl.Instance.isInScenes && CheckSkillEnable(109))//神将后续技能
        {
            DisplayMap.mTarget.attack(109);
        }
        else if (!hasBuff[106] && !hasBuff[107])
        {
            int targetNum = DisplayMap.mTarget.FindTargetWithDis(5000, DisplayMap.mTarget.AttackTarget);
            if (targetNum <= 1)
            {
                if (CheckSkillEnable(103) && CheckAutoPlay(103)) DisplayMap.mTarget.attack(103);
                else DisplayMap.mTarget.attack(102);
            }
            else
            {
                if (CheckSkillEnable(104) && CheckAutoPlay(104))
                {
                    DisplayMap.mTarget.attack(104);
                }
                else if (CheckSkillEnable(103) && CheckAutoPlay(103))
                {
                    DisplayMap.mTarget.attack(103);
                }
                else
                {
                    DisplayMap.mTarget.attack(102);
                }
            }
        }
        else if (hasBuff[106])
        {
            DisplayMap.mTarget.attack(100, 106);
        }
        else
        {
            DisplayMap.mTarget.attack(100, 107);
        }
    }

    /// <summary>
    /// Same structure for job 101. One nearby target prefers 405, then 411, 414 and 401; several
    /// prefer 411, 414, 405, then 401. Skill 411 also needs IsNearest to hold and AttackTarget's
    /// mObjectType to differ from 501, and 401 is the unchecked fallback.
    /// </summary>
    void Tick101()
    {
        if (SQCtrl.Instance.isInScenes && CheckSkillEnable(415))//神将后续技能
        {
            DisplayMap.mTarget.attack(415);
        }
        else                
        {
            int targetNum = DisplayMap.mTarget.FindTargetWithDis(5000, DisplayMap.mTarget.AttackTarget);

            if (targetNum <= 1)
            {
                if (CheckSkillEnable(405) && CheckAutoPlay(405))
                {
                    DisplayMap.mTarget.attack(405);
                }
                else if (DisplayMap.mTarget.IsNearest(5000, DisplayMap.mTarget.AttackTarget) && DisplayMap.mTarget.AttackTarget.mObjectType != 501 && CheckSkillEnable(411) && CheckAutoPlay(411))
                {
                    DisplayMap.mTarget.attack(411);
                }
                else if (CheckSkillEnable(414) && CheckAutoPlay(414))
                {
                    DisplayMap.mTarget.attack(414);
                }
                else
                {
                    DisplayMap.mTarget.attack(401);
                }
            }
            else
            {
                if (DisplayMap.mTarget.IsNearest(5000, DisplayMap.mTarget.AttackTarget) && DisplayMap.mTarget.AttackTarget.mObjectType != 501 && CheckSkillEnable(411) && CheckAutoPlay(411))
                {
                    DisplayMap.mTarget.attack(411);
                }
                else if (CheckSkillEnable(414) && CheckAutoPlay(414))
                {
                    DisplayMap.mTarget.attack(414);
                }
                else if (CheckSkillEnable(405) && CheckAutoPlay(405))
                {
                    DisplayMap.mTarget.attack(405);
                }
                else
                {
                    DisplayMap.mTarget.attack(401);
                }
            }
        }
    }

    /// <summary>
    /// When AttackTarget has mGreenColor set, 514 is chosen only if some target within 5000 lacks
    /// mGreenColor; otherwise 514 is tried whenever it is enabled. After that it falls back to 504,
    /// then to the unchecked 503.
    /// </summary>
    void Tick102()
    {
        if (SQCtrl.Instance.isInScenes && CheckSkillEnable(515))//神将后续技能
        {
            DisplayMap.mTarget.attack(515);
        }
        else if (DisplayMap.mTarget.AttackTarget != null && DisplayMap.mTarget.AttackTarget.mGreenColor)
        {
            List<DisplayObjectPlayer> desobj = DisplayMap.mTarget.FindTargetsWithDis(5000, DisplayMap.mTarget.AttackTarget);
            bool hasRedGhosty = false;
            foreach (DisplayObjectPlayer item in desobj)
            {
                if (!item.mGreenColor)
                {
                    hasRedGhosty = true;
                    break;
                }
            }
            if (hasRedGhosty && CheckSkillEnable(514) && CheckAutoPlay(514))
            {
                DisplayMap.mTarget.attack(514);
            }
            else if (CheckSkillEnable(504) && CheckAutoPlay(504))
            {
                DisplayMap.mTarget.attack(504);
            }
            else
            {
                DisplayMap.mTarget.attack(503);
            }
        }
        else if (CheckSkillEnable(514) && CheckAutoPlay(514))
        {
            DisplayMap.mTarget.attack(514);
        }
        else if (CheckSkillEnable(504) && CheckAutoPlay(504))
        {
            DisplayMap.mTarget.attack(504);
        }
        else
        {
            DisplayMap.mTarget.attack(503);
        }
    }

    /// <summary>
    /// A skill is usable only if all four hold: the character has learned it, IsInCD is false, the
    /// helper reports enough MP, and the auto list does not forbid it (ignored when isOnClick is
    /// true).
    /// </summary>
    private bool CheckSkillEnable(int skillId,bool isOnClick=false)
    {
        return Global.mInterClient.mMainCharacter.mSkills.ContainsKey((int)skillId) && !IsInCD(skillId) && helper.IsEnoughMp(skillId) && CheckAutoSkillList(skillId,isOnClick);

    }

    /// <summary>
    /// Only an entry equal to 2 blocks automatic use; a missing entry, or a manual cast with
    /// isOnClick, is always allowed.
    /// </summary>
    bool CheckAutoSkillList(int skillId, bool isOnClick = false)
    {
        if (SkillParam.skillAutoPlay.ContainsKey(skillId) && !isOnClick)
        {
            return SkillParam.skillAutoPlay[skillId] != 2;//如果是自动释放模式，则0，，1 true
        }
        return true;
    }

    /// <summary>
    /// Casts skillID when auto-play allows it and MP suffices; otherwise it falls back per job to
    /// 102, to 405 when learned and affordable or else 401, or to 503.
    /// </summary>
    void AutoPlaySkill(int skillID)
    {
        if (CheckAutoPlay(skillID) && helper.IsEnoughMp(skillID))
        {
            DisplayMap.mTarget.attack(skillID);
        }
        else
        {
            switch (Global.mInterClient.mMainCharacter.mJob)
            {
                //战士
                case 100:
                    DisplayMap.mTarget.attack(102);//  坎
                    break;
                //法师
                case 101:
                    //合击后的放技能回蓝
                    if (helper.IsEnoughMp(405) && Global.mInterClient.mMainCharacter.mSkills.ContainsKey((int)405))
                    {
                        DisplayMap.mTarget.attack(405);
                    }
                    else
                    {
                        DisplayMap.mTarget.attack(401);
                    }
                    break;
                //道士
                case 102:
                    DisplayMap.mTarget.attack(503);
                    break;
            }
        }
    }

    /// <summary>
    /// Runs two independent 0.2 s unscaled timers, one for the player (state not 7 and HP above 0)
    /// and one for the SQCtrl companion (alive with HP above 0). Each flag is true only on the
    /// frame its timer rolls over, so each potion check runs about five times a second.
    /// </summary>
    void AutoUseItem()
    {
		//角色自动使用药水

            if (DisplayMap.mTarget.mState != 7 && Global.mInterClient.mMainCharacter.mHp > 0)
            {
                if (mStartToCheckHPMPTime < 0.2f)
                {
                    mStartToCheckHPMPTime +=  Time.unscaledDeltaTime;
                    mStartToCheckHPMP = false;
                }
                else
                {
                    mStartToCheckHPMPTime = 0;
                    mStartToCheckHPMP = true;
                }
                
            }
            else
            {
                mStartToCheckHPMP = false;
            }

            if (mStartToCheckHPMP)
            {
                AutoCheckAndUseItem();
            }

        //神将药水
        if (SQCtrl.Instance.isLive && SQCtrl.Instance.nHP>0)
        {
            if (mStartToCheckSJHPMPTime < 0.2f)
            {
                mStartToCheckSJHPMPTime += Time.unscaledDeltaTime;
                mStartToCheckSJHPMP = false;
            }
            else
            {
                mStartToCheckSJHPMPTime = 0;
                mStartToCheckSJHPMP = true;
            }

        }
        else
        {
            mStartToCheckSJHPMP = false;
        }

        if (mStartToCheckSJHPMP)
        {
            SJAutoCheckAndUseItem();
        }
    }

    bool mStartToCheckHPMP = false;
    float mStartToCheckHPMPTime = 0;
    bool mStartToCheckSJHPMP = false;
    float mStartToCheckSJHPMPTime = 0;

    /// <summary>
    /// Brings the button display in line with the mode: it goes off while mIsStopDoingSth is set,
    /// lights during AUTO_FIGHTING or AUTO_HOOKING, and goes off while collecting, in cross-auto,
    /// or when not waiting for StartAutoFight. Only toggles happen, so each branch checks
    /// mIsHooking first.
    /// </summary>
    void AutoHookAndCancel()
    {

        if (DisplayMap.mIsStopDoingSth)
        {
            if (mIsHooking)
            {
                ChangeHookButtonEffect();
            }
            return;
        }
			if(DisplayMap.mAutoFightState == AutoFightState.AUTO_FIGHTING || DisplayMap.mAutoFightState == AutoFightState.AUTO_HOOKING)
			{
				
				if(!mIsHooking)
					ChangeHookButtonEffect();
			}
			else if(DisplayMap.mIsCollecting)
			{
				if(mIsHooking)
					ChangeHookButtonEffect();
			}
			else if(DisplayMap.mIsCrossAuto)
			{
				if(mIsHooking)
					ChangeHookButtonEffect();
			}

			else if(!waitForStartAutoFight)
			{
				if(mIsHooking)
				    ChangeHookButtonEffect();
			}
    }

    /// <summary>
    /// Turns the button off unless a StartAutoFight is still pending.
    /// </summary>
    public void ReSetHookButton()
    {
        if (!waitForStartAutoFight &&mIsHooking)
        {
            ChangeHookButtonEffect();
        }
    }
		
	
	#region  loopTickCall
	public void TryUesZhaoHuan()
	{
		helper.TryUesZhaoHuan();
	}

	public HookHelper GetHookHelper()
	{
		return helper;
	}
	#endregion
    #region
    /// <summary>
    /// Toggles hooking from the button: when off, it lights the button and calls BeginHook; when
    /// on, it turns the button off and calls StopHook.
    /// </summary>
    public void Hook()
    {
        if (!mIsHooking)
        {
            ChangeHookButtonEffect();
            BeginHook();

        }
        else
        {
            if (mIsHooking)
            {
                ChangeHookButtonEffect();
            }
            StopHook();
        }
    }

    /// <summary>
    /// Only ever starts hooking; it does nothing if the button is already lit.
    /// </summary>
    public void ForceHook()
    {
        if (!mIsHooking)
        {
            Hook();
        }
    }
	
	/// <summary>
	/// Returns at once while a pickup is starting or the target is irremovable. While
	/// mStartFindTarget is set, it stops auto fight and hands control to the target's autoAttack;
	/// if no enemy is found it navigates the dungeon or returns to the hook point, then clears the
	/// flag. The last block re-arms the search whenever auto mode is on with no attack target,
	/// except on the map named 屠魔战场.
	/// </summary>
	void FindMonster()
	{
		if (XmlDataParse.BeginPickUp || DisplayMap.mTarget!=null&&DisplayMap.mTarget.mIrremovable)
        {
            return;
        }

		if (DisplayMap.mStartFindTarget && DisplayMap.mTarget!=null)
		{
			DisplayMap.mStartAutoFight = false;
			// Outside one-attack mode, a pending item pickup with no attack target takes priority
			// over searching, and mStartFindTarget stays set for a later try.
			if( !DisplayMap.mOneAttack && DisplayMap.mTarget.AttackTarget == null && xmlDataParse.CanPickUpItem(false))
			    return ;
			if (!fubenNavigate.isInFuben && DisplayMap.mAutoFightState == AutoFightState.AUTO_HOOKING && !DisplayMap.mIsOutHookPoint)
			{
				// The leash is 18 logic units on either axis; with the hook point at (100,100) and
				// the character at (120,105), the x distance of 20 triggers a return.
				if (Mathf.Abs(DisplayMap.mHookPoint.x - DisplayMap.mTarget.mLogicPositionX) > 18 ||
					Mathf.Abs(DisplayMap.mHookPoint.y - DisplayMap.mTarget.mLogicPositionY) > 18)
				{
					ReturnToHookPoint();
					return;
				}
			}

			if(DisplayMap.mIsOutHookPoint)
				return;

			// Selection flag 8 must be on for hooking to search for targets.
			if (!CheckHookFlag(8) && DisplayMap.mAutoFightState == AutoFightState.AUTO_HOOKING)
			{
				return;
			}
			bool hastarget = false;
			hastarget = DisplayMap.mTarget.autoAttack(true);
			if (!hastarget)
			{
				if(fubenNavigate.isInFuben)
					DisplayMap.mTarget.FubenNavigateWithSpan();
				else
				   ReturnToHookPoint();
            }
			DisplayMap.mStartFindTarget = false;
		}
        if (DisplayMap.mTarget!=null && DisplayMap.mAutoFightState != AutoFightState.AUTO_NONE && DisplayMap.mTarget.AttackTarget == null && !DisplayMap.mIsOutHookPoint && Global.mInterClient.mMap.mName != "屠魔战场")
		{
			DisplayMap.mStartFindTarget = true;
		}
	}

	/// <summary>
	/// return to hookpoint 返回挂机点
	/// </summary>
	void ReturnToHookPoint()
	{
		DisplayMap.mTarget.Goto((int)DisplayMap.mHookPoint.x, (int)DisplayMap.mHookPoint.y);
		DisplayMap.mIsOutHookPoint = true;
		DisplayMap.mStartAutoFight = false;
		DisplayMap.mLastFindTargetName = string.Empty;
		DisplayMap.mLastFindTargetID = 0U;
        DisplayMap.mTarget.AttackTarget = null;
	}

    void ResetPickItem()
    {
        DisplayMap.mIsPickUpItem = false;
    }

    /// <summary>
    /// If the last picked-up item id is still a key in the map's ghost table, it clears the find
    /// and pickup ids and reports the player's current position and facing to the client, with the
    /// table locked while it checks.
    /// </summary>
    public void CheckItemExist()
    {
        lock (Global.mInterClient.mMap.mGhosts)
        {
            if (Global.mInterClient.mMap.mGhosts.ContainsKey(mLastPickUpItemID.ToString()))
            {
                DisplayMap.mLastFindTargetID = 0U;
                DisplayMap.mLastFindTargetName = string.Empty;
                DisplayMap.mPickUpItemID = 0u;
                Global.mInterClient.MainPlayerLocalPosition(DisplayMap.mTarget.mLogicPositionX, DisplayMap.mTarget.mLogicPositionY, DisplayMap.mTarget.mPlayer.Direction);
            }
        }
    }

    
    /// <summary>
    /// Stops movement, sets the wait flag that keeps the button lit, prepares dungeon navigation
    /// when in a dungeon, and schedules StartAutoFight after 0.5 s, which StopHook can still
    /// cancel.
    /// </summary>
    public void BeginHook()
    {
        if (DisplayMap.mTarget != null)
        {
            DisplayMap.mTarget.StopMove();
        }

        DisplayMap.mIsCrossAuto = false;
		waitForStartAutoFight = true;
		if(fubenNavigate.isInFuben)
		{
			fubenNavigate.NeedNavigate();
		}
        Invoke("StartAutoFight", 0.5f);
    }

	public void CloseHookUI()
	{
	}

    /// <summary>
    /// Cancels any pending start. Only a hooking or fighting state is reset to AUTO_NONE, so other
    /// states are left alone.
    /// </summary>
    public void StopHook()
    {
		CancelInvoke("StartAutoFight");
		waitForStartAutoFight = false;
		if(DisplayMap.mAutoFightState == AutoFightState.AUTO_HOOKING || DisplayMap.mAutoFightState == AutoFightState.AUTO_FIGHTING)
		{
			if (DisplayMap.mTarget != null)
			{
				DisplayMap.mTarget.StopMove();
			}
            DisplayMap.mAutoFightState = AutoFightState.AUTO_NONE;
        }
    }

	bool waitForStartAutoFight=false;

    /// <summary>
    /// If not already hooking, it clears the last target, arms the search and sets AUTO_HOOKING.
    /// The hook point is set to the current position on every call, even when already hooking.
    /// </summary>
    public void StartAutoFight()
    {
		waitForStartAutoFight = false;

		if(DisplayMap.mAutoFightState!= AutoFightState.AUTO_HOOKING)
		{
			DisplayMap.mLastFindTargetName = string.Empty;
			DisplayMap.mLastFindTargetID = 0U;
			DisplayMap.mStartFindTarget = true;
			DisplayMap.mAutoFightState = AutoFightState.AUTO_HOOKING;
		}


        if (DisplayMap.mTarget != null)
        {
            DisplayMap.mHookPoint.x = DisplayMap.mTarget.mLogicPositionX;
            DisplayMap.mHookPoint.y = DisplayMap.mTarget.mLogicPositionY;
            
        }
    }

	#endregion
	#region       使用药水
	/// <summary>
	/// Drinks when HP or MP is at or below the configured percent of the maximum; with a max HP of
	/// 1000 and 30 percent, a potion is used at 300 HP or less. Dividing by 100f keeps fractions,
	/// so 35 percent of 999 gives 349.65, and maps whose id contains "pk" are skipped.
	/// </summary>
	void AutoCheckAndUseItem()
	{
        if (Global.mInterClient == null || Global.mInterClient.mMap == null)
        {
            return;//这个无法解决，因为你进入游戏，这时候没有终端，为空，但是个方法会自动调用执行，导致功能没起作用
        }
		if(AfSettings.IsAutoUse_HpMdc )
		{
			if(!IsInMap("pk"))//竞技场屏蔽Pk
			{
				if(Global.mInterClient.mMainCharacter.mHp <= Global.mInterClient.mMainCharacter.mMaxHp*AfSettings.AutoUse_HpMdc_persents/100f)
				{
					itemUser.AutoUseHpItem(true, false);
				}
			}

		}
		
		if(AfSettings.IsAutoUse_MpMdc)
		{
			if(!IsInMap("pk"))//竞技场屏蔽Pk
			{
				if(Global.mInterClient.mMainCharacter.mMp <= Global.mInterClient.mMainCharacter.mMaxMp*AfSettings.AutoUse_MpMdc_persents/100f)
				{
	                    itemUser.AutoUseMpItem(true, false);
				}
			}
		}
	}

    /// <summary>
    /// Same thresholds applied to the SQCtrl companion's HP and MP, passing true as the second
    /// argument to the item user.
    /// </summary>
    void SJAutoCheckAndUseItem()
    {
        if (Global.mInterClient == null || Global.mInterClient.mMap == null)
        {
            return;//这个无法解决，因为你进入游戏，这时候没有终端，为空，但是个方法会自动调用执行，导致功能没起作用
        }
        if (AfSettings.IsSJAutoUse_HpMdc)
        {
            if (!IsInMap("pk"))//竞技场屏蔽Pk
            {
                if (SQCtrl.Instance.nHP <= SQCtrl.Instance.maxHP * AfSettings.AutoUse_SJHpMdc_persents / 100f)
                {
                    itemUser.AutoUseHpItem(true, true);
                }
            }

        }

        if (AfSettings.IsSJAutoUse_MpMdc)
        {
            if (!IsInMap("pk"))//竞技场屏蔽Pk
            {
                if (SQCtrl.Instance.nMP <= SQCtrl.Instance.maxMP * AfSettings.AutoUse_SJMpMdc_persents / 100f)
                {
                    itemUser.AutoUseMpItem(true, true);
                }
            }
        }
    }

    /// <summary>
    /// Skipped on any map whose id contains "fb4", "pk" or "lwc". The escape item is tried first at
    /// its HP threshold, and the random item is tried only if no escape item was used.
    /// </summary>
    void AutoCheckAndUseTp()
    {
        bool isUseTp = false;
		if(AfSettings.IsAutoUse_Tp && !IsInMap("fb4")&&!IsInMap("pk")&&!IsInMap("lwc"))
		{
			// The float cast avoids integer division; without it 30/100 would be 0 and the
			// threshold would never be met above 0 HP.
			float percents = (float)AfSettings.AutoUse_Tp_persents/100;
            float testHp = Global.mInterClient.mMainCharacter.mMaxHp * percents;
			if(Global.mInterClient.mMainCharacter.mHp<=testHp)
			{
               isUseTp= AutoUseEscapeItem();
			}
		}
        if (!isUseTp && AfSettings.IsAutoUse_Rd && !IsInMap("fb4")&&!IsInMap("pk")&&!IsInMap("lwc"))
        {
            float percents = (float)AfSettings.AutoUse_Rd_persents / 100;
            float testHp = Global.mInterClient.mMainCharacter.mMaxHp * percents;
            if (Global.mInterClient.mMainCharacter.mHp <= testHp)
            {
                AutoUseRandomItem();
            }
        }

	}

    /// <summary>
    /// Uses a random item only outside safe areas and outside the 2 s window, and returns true only
    /// when the item user reports success, which also starts the window.
    /// </summary>
    public bool AutoUseRandomItem()
    {
        bool isInsafeArea = Global.mInterClient.mMap.IsInSafeArea(DisplayMap.mTarget.mLogicPositionX,DisplayMap.mTarget.mLogicPositionY);
        if (!isInsafeArea && !isRandomCDIng && itemUser.TryUseRandomItem())
        {
            StartCoroutine(BeginRandomCD());
            return true;
        }
        return false;
    }

    IEnumerator BeginRandomCD()
    {
        isRandomCDIng = true;
        yield return new WaitForSeconds(2);
        isRandomCDIng = false;
    }

    private bool AutoUseEscapeItem()
    {
        bool isInsafeArea = Global.mInterClient.mMap.IsInSafeArea(DisplayMap.mTarget.mLogicPositionX, DisplayMap.mTarget.mLogicPositionY);
        if (!isInsafeArea && !isEscapeCDIng && itemUser.TryUseEscapeItem())
        {
            StartCoroutine(BeginEscapeCD());
            return true;
        }
        return false;
    }

    IEnumerator BeginEscapeCD()
    {
        isEscapeCDIng = true;
        yield return new WaitForSeconds(2);
        isEscapeCDIng = false;
    }
	#endregion
    /// <summary>
    /// The only place mIsHooking changes; it flips the flag and keeps the effect object and button
    /// sprite in step with it.
    /// </summary>
    private void ChangeHookButtonEffect()
    {
        mIsHooking = !mIsHooking;
        mHookingEffect.SetActive(mIsHooking);
        if (mIsHooking)
        {
            mHookButtonSP.spriteName = "skill_auto_1";
        }
        else
        {
            mHookButtonSP.spriteName = "skill_auto_2";
        }
    }

    private bool CheckHookFlag(int index)
    {
        return mHookSelectedList[index] == 1;
    }

	/// <summary>
	/// Requires skillID (or 106 and 107 for skill 100) to be a key in SkillParam.skillAutoPlay,
	/// since the lookup is direct. Skill 100 passes when either buff skill is set to 0 or 1.
	/// </summary>
	public bool CheckAutoPlay(int skillID)
	{
		//AutoPlay 0 无,1 普攻，2限制使用
		if(skillID == 100)
		{
			if(SkillParam.skillAutoPlay[106] == 1 || SkillParam.skillAutoPlay[106] == 0
			   ||SkillParam.skillAutoPlay[107] == 1 || SkillParam.skillAutoPlay[107] == 0)
				return true;
			return false;
		}
		else
		{
			if(SkillParam.skillAutoPlay[skillID] == 1 || SkillParam.skillAutoPlay[skillID] == 0)
				return true;
			return false;
		}
	}

	/// <summary>
	/// Substring match, so "pk" matches any map id that contains those letters.
	/// </summary>
	private bool IsInMap(string map)
	{
		return Global.mInterClient.mMap.mMap_ID.Contains(map);
	}

	/// <summary>
	/// Null or empty input gives "70"; otherwise at most the first two characters, so "123" gives
	/// "12" and "5" stays "5".
	/// </summary>
	string GetFormatStringNum(string str)
	{
		if(String.IsNullOrEmpty(str))
		{
			return "70";
		}
		return str.Substring(0,str.Length>2 ? 2 : str.Length);
	}

	/// <summary>
	/// Normalizes through int.TryParse: "007" gives "7", and text that does not parse gives "0".
	/// </summary>
	string GetFormatTimeString(string str)
	{
		int num = 0;
		int.TryParse(str,out num);
		return num.ToString();
	}
	
	/// <summary>
	/// Only events from the main actor with action 6 are handled; a param that is not
	/// PlayerEventData makes the cast throw.
	/// </summary>
	private void OnPlayerEvent(object param)
	{
		PlayerEventData eventData = (PlayerEventData)param;
		if(eventData.actor.mIsMain)
		{
			switch (eventData.action)
			{
			case 6:
				AutoCheckAndUseTp();
				break;
			}
		}
	}

	#region
	/// <summary>
	/// Counts every cooldown down by the scaled frame time; Subtract clamps at zero, and entries
	/// are never removed.
	/// </summary>
	void UpdateCD()
	{
		float deltaTime = Time.deltaTime * Time.timeScale;
		foreach (var item in cdMaps)
		{
			float cd = item.Value.Subtract(deltaTime);
		}
	}

	/// <summary>
	/// A new cooldown message overwrites any remaining time for that skill rather than adding to
	/// it.
	/// </summary>
	void BeginCD(object param)
	{
		DisplayEffectFactory.SkillCDMsg msg = (DisplayEffectFactory.SkillCDMsg)param;
		int skillType =  msg.skillType;
		float time = msg.cdTime;
		if (cdMaps.ContainsKey(skillType))
		{
			cdMaps[skillType].cd = time;
		}
		else
		{
			cdMaps.Add(skillType,new CDObject(time));
		}

	}

	public bool IsInCD(int skillId)
	{
		if (cdMaps.ContainsKey(skillId))
		{
			return cdMaps[skillId].cd > 0;
		}
		return false;
	}
    #endregion
}


/// <summary>
/// Dungeon navigation state. NeedNavigate marks it active, clears movingToDes and picks
/// navigateIndex 0 to 4 (Range(0,100) yields 0 to 99, then % 5); NoNavigate clears only isInFuben.
/// </summary>
public class FubenNavigate
{
	public int navigateIndex = 0;
	public bool isInFuben = false;
	public bool movingToDes = false;
	public Vector2 desPos = Vector2.zero;
	public void NeedNavigate()
	{ 
		isInFuben=true;
		movingToDes = false;
		HookController.fubenNavigate.navigateIndex = UnityEngine.Random.Range(0, 100) % 5;
	}
	public void NoNavigate()
	{ 
		isInFuben=false;
	}
}


/// <summary>
/// Plain int constants compared against DisplayMap.mAutoFightState.
/// </summary>
public class AutoFightState
{
    public const int AUTO_NONE = 0;
    public const int AUTO_HOOKING = 1;
    public const int AUTO_FIGHTING = 2;
}

/// <summary>
/// A single cooldown timer. Subtract never goes below zero, so 0.3 minus 0.5 leaves 0, and IsInCD
/// treats only values above 0 as cooling.
/// </summary>
class CDObject
{
	public CDObject(float cd = 0)
	{
		this.cd = cd;
	}

	public float cd { get; set; }

	public float Subtract(float time)
	{
		cd = cd - time >= 0 ? cd - time : 0;
		return cd;
	}
}
