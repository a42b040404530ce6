/*
 * Runs the skill screen. StartSkill turns each SkillParam.data row of the character's job into a
 * SkillDetail, using live level and experience for learned skills and level-1 defaults otherwise,
 * and puts one pooled item per detail on the grid. Clicking an item calls ClickSkill, which fills
 * the current and next-level labels, loads two preview icons and shows the auto-play state from
 * SkillParam.skillAutoPlay. AutoPlaySkill toggles that state, saves it per character in
 * PlayerPrefs and keeps skills 106 and 107 from both being on. Init and GoBack switch between the
 * list panel and the quick-setting panel, and the list is built the first time it is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using AFEngine;

using BehaviorParam = System.Collections.Generic.Dictionary<System.Type, object>;
using System;

public class Skill : CustomBehavior
{
    public GameObject skillItem;
    public GameObject nextSkillContent;
    public UILabel skillFull;
    public UIGrid itemGrid;
    public UIScrollView scrollView;

    public Shader Item_Shader;
    public Texture2D maskTex;

    public UILabel mCurSkillName;
    public UILabel mCurSkillLevel;
    public UILabel mCurSkillTips;
    public UILabel labelSkillType;
    public UILabel mNextSkillName;
    public UILabel mNextSkillLevel;
    public UILabel mNextSkillNeedLevel;
    public UILabel mNextSkillTips;

    public GameObject mAutoPlay;
    public GameObject mAutoPlayBut;
    public SkillSettingItem mUpSkillItem;
    public SkillSettingItem mDownSkillItem;

    public GameObject mSkillPanel;
    public GameObject mSkillSettingPanel;

    private SkillDetail mCurSkillDetail;
    
    private SkillDetail mFireSwordSkill;
    private SkillDetail mChaseSunSkill;
    
    
    private Transform mCurSkillTran;

    private int genItemIndex;
    private ShortcutGrayPanel shortGrayPanel;
    private int mCurSkillID;

    private UIMsgReceive uiMsgReceive;

    private List<skillItem> ItemArr = new List<skillItem>();
    private List<GameObject> ItemPool = new List<GameObject>();


    private bool needToAnimation = false;
    /// <summary>
    /// Makes the first learned skill that ItemHander builds the selected one; it is never set back
    /// to true, so this happens once per component lifetime.
    /// </summary>
    private bool isFirstInit = true;
    /// <summary>
    /// null opens the list, 2 opens quick setting, and 1 closes the item tip. A non-null param that
    /// is not a boxed int throws on the cast.
    /// </summary>
    public override void Init(object param)
    {
        if (param == null)
        {
            StartSkill();
            isFirstOpenSkill = false;
        }
        else if ((int)param == 2)
        {
            QuikeSetting();
        }
        else if ((int)param == 1)
        {
            ItemTipPanel.Instance.CloseTip();
            needToAnimation = true;
        }
    }

    

    private void Awake()
    {
        uiMsgReceive = Global.uiMsgReceive;
        // A character level change can meet or miss the selected skill's next-level requirement,
        // so message 16148 recolours that label. OnDestroy removes the same listener.
        MsgDispatch.AddListener(16148, OnLevelChangeResp);
    }

    private void OnDestroy()
    {
        MsgDispatch.RemoveListener(16148, OnLevelChangeResp);
        Global.RemoveTexResoure(maskTex, true);
    }
    // Use this for initialization
    void Start()
    {
	}

    private void OnResSkillDesp(object param)
    {
        UpdateSkillTips((Dictionary<string, object>)param);
    }

    private void OnLevelChangeResp(object param)
    {
        UpdateLevelRequired();
    }

    bool isFirstOpenSkill = true;
    void StartSkill()
    {
        // Old items are hidden and returned to the pool first, so rebuilding reuses objects
        // instead of instantiating duplicates.
        for (int k = 0; k < ItemArr.Count;k++ )
        {
            ItemArr[k].gameObject.SetActive(false);
            ItemPool.Add(ItemArr[k].gameObject);
        }
        ItemArr.Clear();
        int ai = SkillParam.data.GetLength(0);
        for (int i = 0; i < ai;i++ )
		{
            int skillID = SkillParam.data[i, 0];
            if (SkillUtil.IsMyJobSkill(skillID) == false)
                continue;
            SkillDetail detail = new SkillDetail();
            detail.mCurMagic = 0;
            if (SkillUtil.IsHasSkill(skillID))
            {
                InterMsg.InterSkill skill = (InterMsg.InterSkill)(Global.mInterClient.mMainCharacter.mSkills[skillID]);
                detail.mSkillID = skill.mTypeID;
                detail.mSkillLevel = skill.mLevel;
                detail.mCurExp = skill.mExp;
                detail.mPowerAdd = skill.power_add;
                detail.mIsActive = true;
            }
            else
            {
                detail.mSkillID = skillID;
                detail.mSkillLevel = 1;
                detail.mCurExp = 0;
                // Skill 800 counts as active with no CD or magic cost even when unlearned.
                if (skillID == 800)
                {
                    detail.mIsActive = true;
                    detail.mCurCD = 0;
                    detail.mCurMagic = 0;
                }
                else
                {
                    detail.mIsActive = false;
                    detail.mCurCD = SkillParam.data[i, 2];
                    if (detail.IsZXCAttack)
                    {
                        SlaveSkill.GetZXCSkillCD(skillID, ref detail.mCurCD);
                    }
                    // Uses integer division. Row 104 has column 5 = 5 and column 6 = 3, so this
                    // gives 3 + 10 / 4 = 3 + 2 = 5.
                    detail.mCurMagic = SkillParam.data[i, 6] + (SkillParam.data[i, 5] * 2) / 4 ;
                }
            }
            
            InterMsg.InterSkillDef skillDefDes = SkillParam.GetInterSkillDef(detail.mSkillID, detail.mSkillLevel);
            detail.mSkillType = skillDefDes.skill_Type;
            detail.mCurLevel = skillDefDes.skillNeedLv;
            detail.mSkillName = skillDefDes.skillName;

            detail.mTip = skillDefDes.desp;
            // Definitions go up to level 3, so next-level data is looked up only below that. If
            // GetInterSkillDef returns null, the next-level fields keep their defaults.
            if (detail.mSkillLevel < 3)
            {
                InterMsg.InterSkillDef nextDetail = SkillParam.GetInterSkillDef(detail.mSkillID, detail.mSkillLevel + 1);
                if (nextDetail != null)
                {
                    detail.mMaxExp = nextDetail.skillCost;
                    detail.mNextNeedLevel = nextDetail.skillNeedLv;
                    detail.mNextSkillName = nextDetail.skillName;
                    detail.mNeedItemID = nextDetail.skillNeedItem;
                    detail.mNextTip = nextDetail.desp;
                }
            }
            ItemHander(detail);
            if (detail.mSkillID == 106)
            {
                mFireSwordSkill = detail;
            }
            else if (detail.mSkillID == 107)
            {
                mChaseSunSkill = detail;
            }
		}
    }

    private void defaultClick()
    {
        ItemArr[0].OnClick();
    }

    void ItemHander(SkillDetail skillDetail)
    {
        GameObject gitem;

        // Takes from the front of the pool and instantiates the prefab only when the pool is
        // empty.
        if (ItemPool.Count > 0)
        {
            gitem = ItemPool[0];
            ItemPool.RemoveAt(0);
        }
        else
        {
            gitem = GameObject.Instantiate(skillItem) as GameObject;
        }

        SetItem(gitem, skillDetail);

        if (isFirstInit && SkillUtil.IsHasSkill(skillDetail.mSkillID))
        {
            ClickSkill(gitem.transform, skillDetail, null);
            isFirstInit = false;
        }
    }
    
    void SetItem(GameObject item, SkillDetail skillDetail)
    {
        skillItem skill = item.GetComponent<skillItem>();
        // AddChild reparents the item; scale is then reset to one and the grid repositioned on
        // every add, so items lay out in build order.
        itemGrid.AddChild(skill.transform);
        item.transform.localScale = Vector3.one;

        itemGrid.Reposition();

        genItemIndex++;

        skill.skill = this;
        skill.Init(skillDetail);
        skill.SetDragView(scrollView);	
		
		ItemArr.Add(skill);
        // Prefixes the 1-based position, e.g. the third item becomes "3_Item" plus the skill name.
        item.name = ItemArr.Count + "_Item" + skillDetail.mSkillName;
    }

    public void UpdateSkillTips(Dictionary<string, object> param)
    {
        // All four keys must exist with these types or the casts throw. iVersion -1 means no
        // change. Otherwise only the first item with the matching id gets both tips, and the
        // labels show them only after ClickSkill runs again.
        int iVersion = (int)param["iVersion"];
        int skillId = (int)param["iSkillId"];
        string desp1 = (string)param["strSkillDesp1"];
        string desp2 = (string)param["strSkillDesp2"];
        Debug.Log(desp1);
        if (iVersion == -1)
            return;
        for (int i = 0; i < ItemArr.Count; i++)
        {
            if (ItemArr[i].mSkillDetail.mSkillID == skillId)
            {
                ItemArr[i].mSkillDetail.mTip = desp1;
                ItemArr[i].mSkillDetail.mNextTip = desp2;
                break;
            }
        }
    }

    private void HandleSkillPowerAddCur(SkillDetail skillDetail)
    {
        // Only the text before the first '#' is shown.
        string[] descArr = Global.SplitString(skillDetail.mTip, '#');
        if (descArr.Length == 0)
            return;
        mCurSkillTips.text = descArr[0];
    }
    
    
    
    /// <summary>
    /// Result is begin, then now, then end.
    /// </summary>
    private string BuildPowerAddText(string begin, string end, string now)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(begin);
        sb.Append(now);
        sb.Append(end);
        return sb.ToString();
    }

    public void ClickSkill(Transform skillItem, SkillDetail skillDetail, UITexture texture)
    {
        // Hides the quick-setting button for the three ZXC attack ids and shows it otherwise.
        Transform quikeSetting = mSkillPanel.transform.Find("BtnQuikeSetting");
        if (quikeSetting)
        {
            if (skillDetail.IsZXCAttack)
            {
                quikeSetting.gameObject.AFHide();
            }
            else
            {
                quikeSetting.gameObject.AFShow();
            }
        }
        mCurSkillDetail = skillDetail;
        mCurSkillTran = skillItem;
        mCurSkillTips.text = string.Empty;
        mNextSkillTips.text = string.Empty;
        mCurSkillName.text = skillDetail.mSkillName;
        if (SkillDetail.IsZXCAttackFun(skillDetail.mSkillID))
        {
            mCurSkillName.color = Color.green;
        }
        else
        {
            mCurSkillName.color = new Color(255, 245, 159);
        }
        mCurSkillID = skillDetail.mSkillID;

        labelSkillType.text = GetSkillTypeText(skillDetail);
       
        mCurSkillLevel.text = "Lv." + skillDetail.mSkillLevel;
        mCurSkillTips.text = skillDetail.mTip;
        
        // IsMax is false for any unlearned skill, so those always show next-level content.
        if (!skillDetail.IsMax)
        {
            skillFull.gameObject.SetActive(false);
            nextSkillContent.SetActive(true);
            mNextSkillName.text = skillDetail.mNextSkillName;
            mNextSkillLevel.text = "Lv." + (skillDetail.mSkillLevel + 1);
            // Stored before UpdateLevelRequired because that method reads it, and later
            // level-change messages reuse it.
            nextLevelRequireRoleLevel = skillDetail.mNextNeedLevel;
            UpdateLevelRequired();
            mNextSkillTips.text = skillDetail.mNextTip;
        }
        else
        {
            skillFull.gameObject.SetActive(true);
            nextSkillContent.SetActive(false);
        }

        // If the clicked item already has an icon, the Loading indicators are hidden at once.
        // Otherwise the preview materials are cleared first, so the previous skill's icon is not
        // shown while loading. The lower preview is used only below level 3.
        if (texture != null && texture.mainTexture != null)
        {
            mUpSkillItem.LoadSKillIcon(skillDetail.mSkillID);
            if (mUpSkillItem.Loading.activeSelf)
            {
                mUpSkillItem.Loading.SetActive(false);
            }
            if (skillDetail.mSkillLevel < 3)
            {
                mDownSkillItem.LoadSKillIcon(skillDetail.mSkillID);
                if (mDownSkillItem.Loading.activeSelf)
                {
                    mDownSkillItem.Loading.SetActive(false);
                }

            }
        }
        else
        {
            mUpSkillItem.skillIcon.material = null;
            mUpSkillItem.LoadSKillIcon(skillDetail.mSkillID);
            if (skillDetail.mSkillLevel < 3)
            {
                mDownSkillItem.skillIcon.material = null;
                mDownSkillItem.LoadSKillIcon(skillDetail.mSkillID);
            }

        }

        // skillAutoPlay must contain the id or the indexer throws. A value of 1 shows the toggle
        // with the mAutoPlay marker, 2 shows the toggle without it, and any other value hides the
        // toggle.
        if (SkillParam.skillAutoPlay[skillDetail.mSkillID] == 1)
        {
            mAutoPlayBut.SetActive(true);
            mAutoPlay.SetActive(true);
        }
        else if (SkillParam.skillAutoPlay[skillDetail.mSkillID] == 2)
        {
            mAutoPlayBut.SetActive(true);
            mAutoPlay.SetActive(false);
        }
        else
        {
            mAutoPlayBut.SetActive(false);
        }

        ChangeBg(skillItem.gameObject);
    }

    private void UpdateLevelRequired()
    {
        mNextSkillNeedLevel.text = "Lv." + nextLevelRequireRoleLevel;
        // For example, a requirement of 30 at character level 29 shows red, and at level 30 white.
        if (Global.mInterClient.mMainCharacter.mLevel >= nextLevelRequireRoleLevel)
        {
            mNextSkillNeedLevel.color = Color.white;
        }
        else
        {
            mNextSkillNeedLevel.color = Color.red;
        }
    }

    private int nextLevelRequireRoleLevel = 0;

    void ChangeBg(GameObject selectItem)
    {
        // Lights only the item whose GameObject is the selection, and none if the selection is not
        // in the list.
        for (int i = 0; i < ItemArr.Count; i++)
        {
            skillItem item = ItemArr[i];
            item.selectLight.SetActive(item.gameObject == selectItem);
        }
    }
    public void BuySkill()
    {
        List<int> windowidList = Global.mInterClient.mEnable_Window["windownid"] as List<int>;
        // Opens the menu only when the enabled-window list allows the named activity menu;
        // otherwise an alert is shown.
        if (AfWindowMgr.CheckActivityMenuValid("终极技能", windowidList))
        {
            UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("终极技能", null, null, "menu_others"));
        }
        else
        {
            Global.Alert("终极技能4级后可以购买");
        }      
    }

    public void AutoPlaySkill()
    {
        // Toggles 1 to 2 and any other value to 1. SetAutoPlay runs first so the paired skill is
        // already set to 2. Needs an earlier ClickSkill, which sets mCurSkillDetail and
        // mCurSkillTran.
        if (SkillParam.skillAutoPlay[mCurSkillDetail.mSkillID] == 1)
        {
            SetAutoPlay();
            SkillParam.skillAutoPlay[mCurSkillDetail.mSkillID] = 2;

            // The key is the skill id followed by the character name, the same key
            // SkillParam.ParamSkillCDJson reads, so the choice persists per character.
            PlayerPrefs.SetInt(mCurSkillDetail.mSkillID.ToString() + Global.mInterClient.mMainCharacter.mName, 2);
            mAutoPlay.SetActive(false);
        }
        else
        {
            SetAutoPlay();
            SkillParam.skillAutoPlay[mCurSkillDetail.mSkillID] = 1;

            PlayerPrefs.SetInt(mCurSkillDetail.mSkillID.ToString() + Global.mInterClient.mMainCharacter.mName, 1);
            mAutoPlay.SetActive(true);
        }
        mCurSkillTran.GetComponent<skillItem>().SetSkillAutoType();
    }
    /// <summary>
    /// 交斩只能有一个自动攻击
    /// </summary>
    private void SetAutoPlay()
    {
        // Whenever either of 106 and 107 is toggled, in either direction, the other's first list
        // item is set to 2, refreshed and saved. Other skills are left alone.
        if (mCurSkillDetail.mSkillID == 106)
        {
            foreach (skillItem item in ItemArr)
            {
                if (item.mSkillDetail.mSkillID == 107)
                {
                    SkillParam.skillAutoPlay[item.mSkillDetail.mSkillID] = 2;
                    item.SetSkillAutoType();
                    PlayerPrefs.SetInt(item.mSkillDetail.mSkillID.ToString() + Global.mInterClient.mMainCharacter.mName, 2);
                    return;
                }
            }
        }
        else if (mCurSkillDetail.mSkillID == 107)
        {
            foreach (skillItem item in ItemArr)
            {
                if (item.mSkillDetail.mSkillID == 106)
                {
                    SkillParam.skillAutoPlay[item.mSkillDetail.mSkillID] = 2;
                    item.SetSkillAutoType();
                    PlayerPrefs.SetInt(item.mSkillDetail.mSkillID.ToString() + Global.mInterClient.mMainCharacter.mName, 2);
                    return;
                }
            }
        }
    }
    
    public void QuikeSetting()
    {
        mSkillPanel.SetActive(false);
        mSkillSettingPanel.SetActive(true);
        // This path shows the settings panel without building the skill list here.
        mSkillSettingPanel.GetComponent<SkillSettingPanel>().StartSkill();
        
    }

    public void GoBack()
    {
        mSkillPanel.SetActive(true);
        mSkillSettingPanel.SetActive(false);
        // If Init opened quick setting first, the list was never built, so it is built on the
        // first return.
        if (isFirstOpenSkill)
        {
            StartSkill();
            isFirstOpenSkill = false;
        }

        ClickSound();
    }
	
	public void ClickSound()
	{
		Global.OpenCloseSound();
	}
	
	//修改技能显示
	private string GetSkillTypeText(SkillDetail detail)
	{
		// Type 1 gives a green "active" label and any other value a red "passive" one, using NGUI
		// colour markup.
		if(detail.mSkillType == 1)
		{
			return "[00ff00]主动[-]";
		}
		return "[ff0000]被动[-]";
	}

}
