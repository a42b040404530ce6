/*
 * Drives a two-tab panel that lists the main character's fashion items and titles, shows the
 * selected entry's stats and preview, and sends equip, unequip or shop requests. Switching tabs
 * with OnTabClick rebuilds that tab's list through UpdateFashionList or UpdateTitleList. Each of
 * these builds a sorted data list, renders its rows through SetFashionItems or SetTitleItems, and
 * writes the combined bonus text that Look_Total_Add shows. Clicking a row stores its position in
 * m_currentIndex, which both tabs share and which indexes the data list of m_currentPanel. Item
 * and title change messages rebuild the active list and reselect the previous id when it is still
 * found.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using DG.Tweening;
using InterMsg;
using AFEngine;

/// <summary>
/// The order of m_tabList, helpTitle and helpTexts must follow the PanelType values, because a
/// tab's index is cast to PanelType and the current PanelType indexes the help arrays.
/// </summary>
public class FashionUIPanel : CustomBehavior
{
    //Tab按钮
    public List<UIButton> m_tabList = new List<UIButton>();

    /// <summary>
    /// The values double as indices into the tab and help lists. None (-1) only marks that no tab
    /// has been opened yet, so the first OnTabClick always runs its switch.
    /// </summary>
    public enum PanelType
    {
        None = -1,
        Fashion,
        Title
    }

    [SerializeField]
    string[] helpTitle;
    [SerializeField]
    List<UILabel> helpTexts;
    /// <summary> 未有此项时装的标签 </summary>
    public GameObject unActivityLabel;
    /// <summary> “总属性”按钮 </summary>
    public GameObject Total_Add;
    /// <summary> “总属性”面板 </summary>
    public GameObject addpanel;
    /// <summary> “总属性”面板的背景 </summary>
    public UISprite addbg;
    /// <summary> “总属性”面板的属性 </summary>
    public UILabel addlabel;
    /// <summary>
    /// Holds the combined bonus text of the active tab. Each list update rebuilds it and
    /// Look_Total_Add reads it, and an empty string shows the no-bonus message.
    /// </summary>
    private string totaldesp;
    /// <summary> 时装预制体 </summary>
    public FashionUI_FashionItem m_prefab_fashion;
    /// <summary> 称号预制体 </summary>
    public FashionUI_TitleItem m_prefab_title;

    /// <summary> 时装选中标志 </summary>
    public Transform m_selectSign;
    /// <summary> 称号选中标志 </summary>
    public Transform m_selectSign_title;
    /// <summary> 时装选中偏移 </summary>
    private Vector3 m_fashionSelectSignOffset = new Vector3(-55f, 119f);
    /// <summary> 称号选中偏移 </summary>
    private Vector3 m_titleSelectSignOffset = new Vector3(0f, 119f);
    
    //帮助按钮
    public UIEventTrigger m_btn_help;
    //装备按钮
    public UIButton m_btn_equip;

    /// <summary> 时装 </summary>
    public UITexture m_tex_clothing;
    /// <summary> 武器 </summary>
    public UITexture m_tex_weapon;
    /// <summary> 称号 </summary>
    public UITexture m_tex_title;

    /// <summary>　时装展示区 </summary>
    public GameObject m_obj_fashionBox;
    /// <summary>　称号展示区 </summary>
    public GameObject m_obj_titleBox;
    /// <summary> 提示标题 </summary>
    public UILabel m_lbl_tipsTitle;
	
    /// <summary>
    /// Holds the attribute lines of the selected entry. Its printed height decides where Line and
    /// the description scroll area sit in SetTipsAttr.
    /// </summary>
    public UILabel m_lbl_attributeText;
    public Transform Line;
    /// <summary>
    /// The description scroll view is moved for each selection and is enabled only when the
    /// description is taller than the tab's clip height.
    /// </summary>
    public UIScrollView scroll;
    public UILabel m_lbl_descriptionText;

    /// <summary> 所有的时装 </summary>
    private List<FashionItemData> m_allFashionsData = new List<FashionItemData>();
    /// <summary> 所有的称号 </summary>
    private List<TitleItemData> m_allTitlesData = new List<TitleItemData>();

    //所有的时装
    private List<FashionUI_FashionItem> m_fashionItems = new List<FashionUI_FashionItem>();
    //所有的称号
    private List<FashionUI_TitleItem> m_titleItems = new List<FashionUI_TitleItem>();

    //时装展示框
    public Transform m_fashionItemRoot;
    //称号展示框
    public Transform m_titleItemRoot;

    //当前展示界面
    private PanelType m_currentPanel = PanelType.None;
    //当前选择项
    private int m_currentIndex = -1;

    /// <summary> 称号外观展示动画 </summary>
    public InnerAnimation m_titleInnerAnim;
    /// <summary> 翅膀动画 </summary>
    public InnerAnimation m_wingInnerAnim;
    /// <summary>
    /// FreshWing moves this wing preview object to a position chosen by the wing's icon id.
    /// </summary>
    public GameObject Wing;

    /// <summary>
    /// The order matters. The wing and the button events are set up before OnTabClick opens the
    /// fashion tab, which builds the first list and selects its first row.
    /// </summary>
    void Start()
    {
        FreshWing();

        InitEvent();

        //默认打开时装界面
        OnTabClick((int)PanelType.Fashion);
        
        UpdateWeaponInner();

        //未有此项时装的标签
        unActivityLabel.transform.localPosition = new Vector3(0, 255);
    }

    /// <summary>
    /// Listeners are added here and removed in OnDisable, so a hidden panel receives none of these
    /// messages and does not rebuild its lists.
    /// </summary>
    void OnEnable()
    {
        MsgDispatch.AddListener(16406, CommonLuaMsg);
        MsgDispatch.AddListener(16134, OnItemChange);
        MsgDispatch.AddListener(13493, OnTitleChange);
    }

    void OnDisable()
    {
        MsgDispatch.RemoveListener(16406, CommonLuaMsg);
        MsgDispatch.RemoveListener(16134, OnItemChange);
        MsgDispatch.RemoveListener(13493, OnTitleChange);
    }

    /// <summary>
    /// 初始化事件
    /// </summary>
    void InitEvent()
    {
        m_btn_equip.onClick.Add(new EventDelegate(OnEquipClick));
        m_btn_equip.onPress.Add(new EventDelegate(Global.OpenCloseSound));

        // Help is visible only while the button is held: pressing shows it and releasing closes
        // it.
        m_btn_help.onPress.Add(new EventDelegate(() => { OnHelpPress(true); }));
        m_btn_help.onRelease.Add(new EventDelegate(() => { OnHelpPress(false); }));

        //事件绑定标签栏
        for (int i = 0, count = m_tabList.Count; i < count; i++)
        {
            // Copies the loop variable so that each tab's closure passes its own index and not the
            // final loop value.
            int index = i;
            m_tabList[i].onClick.Add(new EventDelegate(() => { OnTabClick(index); }));
            m_tabList[i].onPress.Add(new EventDelegate(Global.OpenCloseSound));
        }

        // The total-bonus panel is shown only while Total_Add is held down and is hidden again on
        // release.
        UIEventListener.Get(Total_Add).onPress = (GameObject obj, bool State) =>
        {
            if (State)
            {
                Global.OpenCloseSound();
                GameObjectExpand.AFShow(addpanel);
            }
            else
            {
                GameObjectExpand.AFHide(addpanel);
            }
        };

    }

    /// <summary>
    /// Holds the icon id of the item stored under key -62, or 0 when it cannot be read. It is
    /// passed as text to the wing animation.
    /// </summary>
    int WingIconID;
    /// <summary>
    /// 刷新翅膀
    /// </summary>
    void FreshWing()
    {
        // Any exception while reading the item or its definition, such as no item under key -62,
        // lands in the catch. The catch sets the id to 0 and leaves the wing position unchanged.
        try
        {
            InterItem Item = Global.mInterClient.mMainCharacter.mItems[-62] as InterItem;
            WingIconID = Global.mInterClient.mItemDesp2[Item.mTypeID].mIconID;

            // Each listed icon id gets its own fixed offset, and any other id uses (0, 80, 0).
            switch (WingIconID)
            {
                case 310001:
                    this.Wing.transform.localPosition = new Vector3(-4, 80, 0);
                    break;
                case 310002:
                    this.Wing.transform.localPosition = new Vector3(-10, 80, 0);
                    break;
                case 310003:
                    this.Wing.transform.localPosition = new Vector3(-3, 51, 0);
                    break;
                case 310004:
                    this.Wing.transform.localPosition = new Vector3(3, 70, 0);
                    break;
                case 310005:
                    this.Wing.transform.localPosition = new Vector3(-4, 80, 0);
                    break;
                case 310006:
                    this.Wing.transform.localPosition = new Vector3(-6, 60, 0);
                    break;
                case 310007:
                    this.Wing.transform.localPosition = new Vector3(0, 90, 0);
                    break;
                case 310008:
                    this.Wing.transform.localPosition = new Vector3(10, 40, 0);
                    break;
                case 310009:
                    this.Wing.transform.localPosition = new Vector3(-22, 10, 0);
                    break;
                case 310010:
                    this.Wing.transform.localPosition = new Vector3(8, 60, 0);
                    break;
                default:
                    this.Wing.transform.localPosition = new Vector3(0, 80, 0);
                    break;
            }
        }
        catch
        {
            WingIconID = 0;
        }
        // This line also runs after a failure, so in that case the animation is started with "0".
        this.m_wingInnerAnim.StartDraw(WingIconID.ToString());
    }

    #region 事件监听

    bool LoadWing = false;
    /// <summary>
    /// lua消息返回
    /// </summary>
    /// <param name="param"></param>
    void CommonLuaMsg(object param)
    {
        // The casts expect a dictionary with int values for windowid and talkid and a Stream under
        // msg. A payload of another shape throws here.
        Dictionary<object, object> Msg = (Dictionary<object, object>)param;
        int windowid = (int)Msg["windowid"];
        int talkid = (int)Msg["talkid"];
        Stream stream = (Stream)Msg["msg"];
        if (windowid == 10055)
        {
        }
    }

    /// <summary>
    /// 物品变化
    /// </summary>
    /// <param name="param"></param>
    void OnItemChange(object param)
    {
        // Only the fashion tab reacts. On the title tab, item changes are picked up the next time
        // the fashion tab is opened.
        if (m_currentPanel == PanelType.Fashion)
        {
            // Remembers the selected type id so the rebuilt list can reselect the same fashion
            // even if its row moved. If the id stays 0, SetFashionItems selects the first row
            // instead.
            int selectedId = 0;
            if (m_currentIndex < m_allFashionsData.Count)
            {
                selectedId = m_allFashionsData[m_currentIndex].itemDef.mTypeID;
            }
            UpdateFashionList(selectedId);

            //刷新翅膀
            if (param != null)
            {
                // The wing is refreshed only when the message reports position -62, the key
                // FreshWing reads. The parameter is read as a Dictionary<string, int>.
                Dictionary<string, int> parameter = param as Dictionary<string, int>;

                int position = 0;
                if ((parameter.TryGetValue("position", out position)) && (position == -62))
                {
                    FreshWing();
                }
            }
        }
    }

    /// <summary>
    /// 称号变化
    /// </summary>
    /// <param name="param"></param>
    void OnTitleChange(object param)
    {
        if (m_currentPanel == PanelType.Title)
        {
            // Keeps the selected title id so the rebuilt list reselects it. A value of 0 falls
            // back to selecting the first row.
            int selectedId = 0;
            if (m_currentIndex < m_allTitlesData.Count)
            {
                selectedId = m_allTitlesData[m_currentIndex].titleDef.id;
            }
            UpdateTitleList(selectedId);
        }
    }

    #endregion

    /// <summary>
    /// 查看显示所需要的时装总属性
    /// </summary>
    void UpdateFashionList(int selectedId = 0)
    {
        // Rebuilds one row for each entry of FashionSystem.FashionList and checks each against the
        // character's items. It then selects a row and refreshes the total-bonus text.
        m_allFashionsData.Clear();

        int equipedId = -1;
        InterItem equiped = null;
        List<int> timedIds = new List<int>();
        List<InterItem> timeds = new List<InterItem>();

        //总属性
        StringBuilder sb = new StringBuilder();
        sb.Append("");
        // Keeps one running total per stat, summed only over the worn fashion and unexpired timed
        // ones. The indices follow the display block below; for example, 10 is crit rate and 14 is
        // the max HP percent.
        int[] add = new int[15];

        foreach (InterItem item in Global.mInterClient.mMainCharacter.mItems.Values)
        {
            // Key -86 marks the fashion currently worn. Positions 4500 to 4525 hold owned fashions
            // that have a deadline.
            if (item.mPosition == -86)
            {
                equipedId = item.mTypeID;
                equiped = item;
            }
            else if (item.mPosition >= 4500 && item.mPosition <= 4525)
            {
                // Counts the seconds left before the deadline in local time. Items at zero or
                // below are skipped, so an expired fashion counts as not owned.
                int timeRemained = (int)(AFUtils.GetTime(item.mDeadline) - System.DateTime.Now.ToLocalTime()).TotalSeconds;
                if (timeRemained > 0)
                {
                    timedIds.Add(item.mTypeID);
                    timeds.Add(item);
                }
            }
        }

        // Catalog index, added to a tier base so that sorting keeps catalog order inside each
        // tier.
        int sort = 0;
        foreach (Dictionary<string, object> fashion in FashionSystem.FashionList)
        {
            int id = (int)fashion["id"];
            bool canBuy = (bool)fashion["buy"];
            InterItemDef itemDef = (InterItemDef)fashion["def"];

            InterItemDef custom = null;
            // The tiers are worn (state 2, key sort), owned timed (state 1, 1000+sort), buyable
            // (state 3, 10000+sort) and unavailable (state 0, 1000000+sort). For example, a worn
            // fashion at catalog index 5 gets key 5 and an owned one at index 0 gets 1000, so the
            // worn one sorts first.
            if (id == equipedId)
            {
                m_allFashionsData.Add(new FashionItemData(itemDef, equiped, 2, sort));
                custom = itemDef;
            }
            else if (timedIds.Contains(id))
            {
                // If the same type id is owned more than once, IndexOf picks the first unexpired
                // copy collected above.
                int index = timedIds.IndexOf(id);

                m_allFashionsData.Add(new FashionItemData(itemDef, timeds[index], 1, 1000 + sort));
                custom = itemDef;
            }
            else if(canBuy)
            {
                m_allFashionsData.Add(new FashionItemData(itemDef, null, 3, 10000 + sort));
            }
            else
            {
                m_allFashionsData.Add(new FashionItemData(itemDef, null, 0, 1000000 + sort));
            }

            sort++;
            #region set value

            // Only worn or owned fashions set custom, so unowned ones add nothing to the totals.
            if (custom != null)
            {
                add[0] += custom.mDC;
                add[1] += custom.mDCMax;
                add[2] += custom.mMC;
                add[3] += custom.mMCMax;
                add[4] += custom.mSC;
                add[5] += custom.mSCMax;
                add[6] += custom.mAC;
                add[7] += custom.mACMax;
                add[8] += custom.mMAC;
                add[9] += custom.mMACMax;
                add[10] += custom.mCritRate;
                add[11] += custom.mCritValue;
                add[12] += custom.mNeiGong;
                add[13] += custom.mMaxHp;
                add[14] += custom.mMaxHpPres;
            }
            #endregion

        }

        // Sorts ascending by the tier key, so rows run worn, owned, buyable, unavailable.
        m_allFashionsData.Sort((FashionItemData a, FashionItemData b) =>
        {
            return a.sort - b.sort;
        });

        SetFashionItems(m_allFashionsData, selectedId);

        #region 总属性
        //总属性转换
        if (add[0] > 0 || add[1] > 0)
        {
            sb.AppendLine("[9A8C7D]物理攻击：[-]" + add[0] + "-" + add[1]);
        }
        if (add[2] > 0 || add[3] > 0)
        {
            sb.AppendLine("[9A8C7D]魔法攻击：[-]" + add[2] + "-" + add[3]);
        }
        if (add[4] > 0 || add[5] > 0)
        {
            sb.AppendLine("[9A8C7D]道术攻击：[-]" + add[4] + "-" + add[5]);
        }
        if (add[6] > 0 || add[7] > 0)
        {
            sb.AppendLine("[9A8C7D]物理防御：[-]" + add[6] + "-" + add[7]);
        }
        if (add[8] > 0 || add[9] > 0)
        {
            sb.AppendLine("[9A8C7D]魔法防御：[-]" + add[8] + "-" + add[9]);
        }
        if (add[10] > 0)
        {
            // Crit rate is stored in hundredths of a percent, so a total of 250 prints as 2.5%.
            sb.AppendLine("[9A8C7D]暴击率：[-]" + ((float)add[10] / 100) + "%");
        }
        if (add[11] > 0)
        {
            sb.AppendLine("[9A8C7D]暴击力：[-]" + add[11]);
        }
        if (add[12] > 0)
        {
            sb.AppendLine("[9A8C7D]内功值：[-]" + add[12]);
        }
        if (add[13] > 0)
        {
            sb.AppendLine("[9A8C7D]生命值：[-]" + add[13]);
        }
        if (add[14] > 0)
        {
            // The max HP bonus is stored in tenths of a percent, so a total of 125 prints as
            // 12.5%.
            sb.AppendLine("[9A8C7D]生命上限加成：[-]" + ((float)add[14] / 10) + "%");
        }
        // Drops the final newline left by the last AppendLine so the label ends without a blank
        // line.
        totaldesp = Regex.Replace(sb.ToString(), @"\n$", string.Empty);

        //弹窗
        Look_Total_Add();
        #endregion
    }

    /// <summary>
    /// 查看显示所需要的总加成
    /// </summary>
    void UpdateTitleList(int selectedId = 0)
    {
        // Builds one row for each entry of TitleDef.AllData. Only titles found in the character's
        // title dictionary count as owned, and only those add their description to the total text.
        int sort = 0;
        //待排序列表清空
        m_allTitlesData.Clear();

        //总属性
        StringBuilder sb = new StringBuilder();

        //已经拥有的称号
        foreach (TitleDef titleDef in TitleDef.AllData)
        {
            if (Global.mInterClient.mMainCharacter.mTitleDic.ContainsKey(titleDef.id))
            {
                Dictionary<object, object> d = Global.mInterClient.mMainCharacter.mTitleDic[titleDef.id] as Dictionary<object, object>;
                int deadline = (int)d["exptime"];
                int state = (int)d["state"];

                // A title is in use (state 2) when its state is non-negative and has the
                // PTOP_MASK_USED bit set; any other owned title is state 1. Keys follow the
                // fashion scheme: in use gets sort, owned gets 1000+sort, and not owned gets
                // 1000000+sort with deadline -1.
                if (state >= 0 && (state & (int)PlayerTitleOper.PTOP_MASK_USED) != 0)
                {
                    m_allTitlesData.Add(new TitleItemData(titleDef, deadline, 2, sort));
                }
                else
                {
                    m_allTitlesData.Add(new TitleItemData(titleDef, deadline, 1, 1000 + sort));
                }

                //多属性换行 \\n \n
                string description = titleDef.descrption.Replace("\\n", "\n");
                description = Regex.Replace(description, @"\n$", string.Empty);
                sb.AppendLine(description);
            }
            else
            {
                m_allTitlesData.Add(new TitleItemData(titleDef, -1, 0, 1000000 + sort));
            }
            sort++;
        }

        m_allTitlesData.Sort((TitleItemData a, TitleItemData b) =>
        {
            return a.sort - b.sort;
        });

        SetTitleItems(m_allTitlesData, selectedId);

        //总属性转换
        totaldesp = sb.ToString();
        //弹窗
        Look_Total_Add();
    }

    /// <summary>
    /// 设置当前界面的items
    /// </summary>
    void SetFashionItems(List<FashionItemData> all, int selectedId)
    {
        // The callback fills each row. Only states 1 and 2 pass owned as true and read a deadline
        // from the item; the other states carry no item, so they pass 0 as the time.
        UIUtils.SetUIItemList(m_fashionItemRoot, m_prefab_fashion, all, ref m_fashionItems, (FashionItemData data, FashionUI_FashionItem item, int index) =>
        {

            item.SetItem(data.itemDef.mTypeID, data.state == 1 || data.state == 2);
            item.SetState(data.state);
            if (data.state == 1 || data.state == 2)
            {
                item.SetTime(data.item.mDeadline);
            }
            else
            {
                item.SetTime(0);
            }

            // Captures the row index for the click closure, which selects by position in the
            // sorted list.
            int temp = index;
            item.SetClickAction(() =>
            {
                OnFashionItemClick(temp);
            });
        });

        // A selectedId of 0 means a fresh open: the first row is picked and the scroll view snaps
        // back to its start. Otherwise the row with that type id is reselected, and if none
        // matches the current selection is left as it was.
        if (selectedId == 0)
        {
            if (all.Count > 0)
            {
                OnFashionItemClick(0);
            }

            // Takes the first UIScrollView among the root's parents. The root must sit under one,
            // or indexing the empty result throws.
            UIScrollView sv = m_fashionItemRoot.GetComponentsInParent<UIScrollView>()[0];
            sv.Press(false);
            sv.ResetPosition();
        }
        else
        {
            int selectedIndex = -1;
            for (int i = 0, count = all.Count; i < count; i++)
            {
                if (all[i].itemDef.mTypeID == selectedId)
                {
                    selectedIndex = i;
                    break;
                }
            }

            if (selectedIndex != -1)
            {
                OnFashionItemClick(selectedIndex);
            }
        }
    }

    /// <summary>
    /// 设置当前界面的items
    /// </summary>
    void SetTitleItems(List<TitleItemData> all, int selectedId)
    {
        // Follows the same flow as SetFashionItems, but every title row gets its stored deadline,
        // which is -1 for titles not owned.
        UIUtils.SetUIItemList(m_titleItemRoot, m_prefab_title, all, ref m_titleItems, (TitleItemData data, FashionUI_TitleItem item, int index) =>
        {

            item.SetItem(data.titleDef);
            item.SetState(data.state);
            item.SetTime(data.deadline);

            int temp = index;
            item.SetClickAction(() =>
            {
                OnTitleItemClick(temp);
            });
        });

        if (selectedId == 0)
        {
            if (all.Count > 0)
            {
                OnTitleItemClick(0);
            }

            UIScrollView sv = m_titleItemRoot.GetComponentsInParent<UIScrollView>()[0];
            sv.Press(false);
            sv.ResetPosition();
        }
        else
        {
            int selectedIndex = -1;
            for (int i = 0, count = all.Count; i < count; i++)
            {
                if (all[i].titleDef.id == selectedId)
                {
                    selectedIndex = i;
                    break;
                }
            }

            if (selectedIndex != -1)
            {
                OnTitleItemClick(selectedIndex);
            }
        }
    }

    /// <summary>
    /// 时装人物内观
    /// </summary>
    void UpdateClothingInner(bool isDefault = false)
    {
        // Clears the old body texture first so that no stale image shows while the new one loads.
        m_tex_clothing.mainTexture = null;

        // Default mode, used by the title tab, previews the item under key -86, then the item
        // under key -6. If neither is present it uses a built-in texture chosen by
        // DisplayMap.mTarget.mGender.
        if (isDefault)
        {
            InterItem equipItem = null;
            InterItemDef equipItemDef = null;
            if (Global.mInterClient.mMainCharacter.mItems.ContainsKey(-86))
            {
                equipItem = Global.mInterClient.mMainCharacter.mItems[-86] as InterItem;
                equipItemDef = Global.mInterClient.mItemDesp2[equipItem.mTypeID];
            }
            else if (Global.mInterClient.mMainCharacter.mItems.ContainsKey(-6))
            {
                equipItem = Global.mInterClient.mMainCharacter.mItems[-6] as InterItem;
                equipItemDef = Global.mInterClient.mItemDesp2[equipItem.mTypeID];
            }
            if (equipItemDef != null)
            {
                string bodyFile = "data/in/" + equipItemDef.mInnerID + ".png";
                // The load finishes later. Its callback drops the result if the panel has left the
                // title tab by then, so a late load cannot overwrite the fashion preview.
                Global.netload.LoadData(bodyFile, (object res, object param) =>
                {
                    if (m_currentPanel != PanelType.Title)
                    {
                        return;
                    }
                    m_tex_clothing.mainTexture = Global.byte2texture(res as byte[]);
                    m_tex_clothing.MakePixelPerfect();
                }, null, false, true);
            }
            else
            {
                if (DisplayMap.mTarget.mGender == 201)
                {
                    m_tex_clothing.mainTexture = Global.TextAssetToTexture("CommonTex/nv") as Texture2D;
                }
                else
                {
                    m_tex_clothing.mainTexture = Global.TextAssetToTexture("CommonTex/nan") as Texture2D;
                }
                m_tex_clothing.MakePixelPerfect();
            }
        }
        else if (m_currentIndex < m_allFashionsData.Count)
        {
            // Otherwise previews the selected fashion's image from data/in/<mInnerID>.png. The
            // callback ignores results that arrive after a switch away from the fashion tab.
            InterItemDef itemDef = m_allFashionsData[m_currentIndex].itemDef;
            string bodyFile = "data/in/" + itemDef.mInnerID + ".png";
            Global.netload.LoadData(bodyFile, (object res, object param) =>
            {
                if (m_currentPanel != PanelType.Fashion)
                {
                    return;
                }
                m_tex_clothing.mainTexture = Global.byte2texture(res as byte[]);
                m_tex_clothing.MakePixelPerfect();
            }, null, false, true);
        }
    }

    /// <summary>
    /// 武器内观
    /// </summary>
    void UpdateWeaponInner()
    {
        // Loads the weapon preview from the item under key -4, and with no item there the texture
        // is left as it is. Unlike the body loads, this callback does not check the current tab.
        if (Global.mInterClient.mMainCharacter.mItems.ContainsKey(-4))
        {
            InterItem weapon = Global.mInterClient.mMainCharacter.mItems[-4] as InterItem;
            if (weapon != null)
            {
                InterItemDef weaponDef = Global.mInterClient.mItemDesp2[weapon.mTypeID];
                string bodyFile = "data/in/" + weaponDef.mInnerID + ".png";
                Global.netload.LoadData(bodyFile, (object res, object param) =>
                {
                    m_tex_weapon.mainTexture = Global.byte2texture(res as byte[]);
                    m_tex_weapon.MakePixelPerfect();
                }, null, false, false);
            }
        }
    }

    /// <summary>
    /// 设置详细信息
    /// </summary>
    void SetTipsTitle(string text)
    {
        m_lbl_tipsTitle.text = text;
    }

    /// <summary>
    /// 设置详细信息(称号)
    /// </summary>
    void SetTipsAttr(TitleDef titleDef)
    {
        //多属性换行 \\n \n
        string description = titleDef.descrption.Replace("\\n", "\n");
        description = Regex.Replace(description, @"\n$", string.Empty);
        m_lbl_attributeText.text = description;
        // Places the divider just below the attribute text using its printed height. For example,
        // a label at y -10 with height 60 puts Line at y -70.
        Line.localPosition = new Vector3(Line.localPosition.x, m_lbl_attributeText.transform.localPosition.y - m_lbl_attributeText.printedSize.y);
        m_lbl_descriptionText.gameObject.SetActive(!string.IsNullOrEmpty(titleDef.getWay));
        m_lbl_descriptionText.text = titleDef.getWay.Replace("\\n", "\n").Replace("<br>", "\n");
        NGUITools.UpdateWidgetCollider(m_lbl_descriptionText.gameObject);
        // The scroll area starts 20 units below the divider.
        scroll.transform.localPosition = new Vector3(-90, Line.localPosition.y - 20);
        // Scrolling is enabled only when the description is taller than the tab's clip height, 252
        // for fashion and 432 for titles. A description 300 high scrolls on the fashion tab but
        // not on the title tab.
        float clipHeight = m_currentPanel == PanelType.Fashion ? 252 : 432;
        scroll.enabled = m_lbl_descriptionText.printedSize.y > clipHeight;
    }

    /// <summary>
    /// 设置详细信息(时装)
    /// </summary>
    void SetTipsAttr(InterItemDef itemDef)
    {
        //设置属性
        StringBuilder sb = new StringBuilder();
        // Builds the same stat lines as the totals in UpdateFashionList, but from this one
        // definition. A fashion with no positive stats gets an empty attribute label.
        if (itemDef.mDC > 0 || itemDef.mDCMax > 0)
        {
            sb.AppendLine("[9A8C7D]物理攻击：[-]" + itemDef.mDC + "-" + itemDef.mDCMax);
        }
        if (itemDef.mMC > 0 || itemDef.mMCMax > 0)
        {
            sb.AppendLine("[9A8C7D]魔法攻击：[-]" + itemDef.mMC + "-" + itemDef.mMCMax);
        }
        if (itemDef.mSC > 0 || itemDef.mSCMax > 0)
        {
            sb.AppendLine("[9A8C7D]道术攻击：[-]" + itemDef.mSC + "-" + itemDef.mSCMax);
        }
        if (itemDef.mAC > 0 || itemDef.mACMax > 0)
        {
            sb.AppendLine("[9A8C7D]物理防御：[-]" + itemDef.mAC + "-" + itemDef.mACMax);
        }
        if (itemDef.mMAC > 0 || itemDef.mMACMax > 0)
        {
            sb.AppendLine("[9A8C7D]魔法防御：[-]" + itemDef.mMAC + "-" + itemDef.mMACMax);
        }
        if (itemDef.mCritRate > 0)
        {
            sb.AppendLine("[9A8C7D]暴击率：[-]" + ((float)itemDef.mCritRate / 100) + "%");
        }
        if (itemDef.mCritValue > 0)
        {
            sb.AppendLine("[9A8C7D]暴击力：[-]" + itemDef.mCritValue);
        }
        if (itemDef.mNeiGong > 0)
        {
            sb.AppendLine("[9A8C7D]内功值：[-]" + itemDef.mNeiGong);
        }
        if (itemDef.mMaxHp > 0)
        {
            sb.AppendLine("[9A8C7D]生命值：[-]" + itemDef.mMaxHp);
        }
        if (itemDef.mMaxHpPres > 0)
        {
            sb.AppendLine("[9A8C7D]生命上限加成：[-]" + ((float)itemDef.mMaxHpPres / 10) + "%");
        }
        m_lbl_attributeText.text = Regex.Replace(sb.ToString(),@"\n$",string.Empty);
        Line.localPosition = new Vector3(Line.localPosition.x, m_lbl_attributeText.transform.localPosition.y - m_lbl_attributeText.printedSize.y);
        m_lbl_descriptionText.gameObject.SetActive(!string.IsNullOrEmpty(itemDef.mDesp));
        m_lbl_descriptionText.text = itemDef.mDesp.Replace("\\n", "\n").Replace("<br>", "\n");
        NGUITools.UpdateWidgetCollider(m_lbl_descriptionText.gameObject);
        scroll.transform.localPosition = new Vector3(-90, Line.localPosition.y - 20);
        float clipHeight = m_currentPanel == PanelType.Fashion ? 252 : 432;
        scroll.enabled = m_lbl_descriptionText.printedSize.y > clipHeight;
    }

    /// <summary>
    /// 查看属性与显示的总属性
    /// </summary>
    void Look_Total_Add()
    {
        // The background grows with the text to 54 plus the printed height, so text 100 high gives
        // a background 154 high.
        addlabel.text = string.IsNullOrEmpty(totaldesp) ? "[FF0000]暂无加成[-]" : totaldesp;
        addbg.height = 54 + (int)addlabel.printedSize.y;
    }

    #region 按钮事件

    /// <summary>
    /// 按钮界面切换
    /// </summary>
    void OnTabClick(int index)
    {
        // Clicking the active tab does nothing, so lists are rebuilt only on an actual switch.
        if ((int)m_currentPanel != index)
        {
            m_currentPanel = (PanelType)index;

            // Every tab is reset to the normal sprite here, and the chosen tab is given button_1
            // at the end.
            foreach (UIButton btn in m_tabList)
            {
                btn.GetComponent<UISprite>().spriteName = "button_3";
            }

            m_titleInnerAnim.gameObject.SetActive(false);
            m_obj_fashionBox.SetActive(false);
            m_obj_titleBox.SetActive(false);

            // Removes any SpringPanel still moving the description scroll and zeroes its clip
            // offset, so the new tab's layout starts unscrolled.
            SpringPanel springPanel = scroll.GetComponent<SpringPanel>();
            if (springPanel)
            {
                Destroy(springPanel);
            }
            UIPanel panel = scroll.GetComponent<UIPanel>();
            UISprite descBG = scroll.transform.Find("BG").GetComponent<UISprite>();
            descBG.pivot = UIWidget.Pivot.Top;
            panel.clipOffset = Vector2.zero;
            // Each tab sets its own clip region, background height and label offset. Fashion uses
            // a clip 250 high and Title one 440 high, next to the 252 and 432 thresholds used in
            // SetTipsAttr.
            switch (m_currentPanel)
            {
                case PanelType.Fashion:
                    m_obj_fashionBox.SetActive(true);
                    UpdateFashionList();
                    panel.baseClipRegion = new Vector4(90, -117, 200, 250);
                    descBG.transform.localPosition = new Vector3(90, 7);
                    m_lbl_descriptionText.transform.localPosition = new Vector3(-90, -7);
                    descBG.height = 248;
                    break;
                case PanelType.Title:
                    m_obj_titleBox.SetActive(true);
                    m_titleInnerAnim.gameObject.SetActive(true);
                    // The title tab loads the worn body preview behind the title animation before
                    // building its list.
                    UpdateClothingInner(true);
                    UpdateTitleList();
                    panel.baseClipRegion = new Vector4(90, -204, 200, 440);
                    descBG.transform.localPosition = new Vector3(90, 16);
                    m_lbl_descriptionText.transform.localPosition = new Vector3(-90, -16);
                    descBG.height = 440;
                    break;
            }
            NGUITools.UpdateWidgetCollider(descBG.gameObject);
            m_tabList[index].GetComponent<UISprite>().spriteName = "button_1";
        }
    }
    /// <summary>
    /// 点击时装
    /// </summary>
    void OnFashionItemClick(int index)
    {
        // m_currentIndex is shared by both tabs and indexes the sorted data list, so it is set
        // before the lookups below.
        m_currentIndex = index;
        // Moves the selection marker onto the clicked row with a fixed offset. This relies on
        // m_fashionItems being in the same order as m_allFashionsData.
        m_selectSign.localPosition = m_fashionItems[m_currentIndex].transform.localPosition + m_fashionSelectSignOffset;
        FashionItemData data = m_allFashionsData[m_currentIndex];

        SetTipsTitle(data.itemDef.mName);
        SetTipsAttr(data.itemDef);
        
        // The action button follows the state: hidden for 0, equip for 1, unequip for 2 and buy
        // for 3. OnEquipClick acts on the same state values.
        switch (data.state)
        {
            case 0:
                m_btn_equip.gameObject.SetActive(false);
                break;
            case 1:
                m_btn_equip.gameObject.SetActive(true);
                m_btn_equip.GetComponentInChildren<UILabel>().text = "装 备";
                break;
            case 2:
                m_btn_equip.gameObject.SetActive(true);
                m_btn_equip.GetComponentInChildren<UILabel>().text = "卸 下";
                break;
            case 3:
                m_btn_equip.gameObject.SetActive(true);
                m_btn_equip.GetComponentInChildren<UILabel>().text = "购 买";
                break;
        }
        //显示未有此项时装的标签
        unActivityLabel.SetActive(data.state == 0 || data.state == 3);
        // The body preview is refreshed last, after m_currentIndex points at the new row.
        UpdateClothingInner();
    }

    /// <summary>
    /// 点击称号
    /// </summary>
    void OnTitleItemClick(int index)
    {
        m_currentIndex = index;
        m_selectSign_title.localPosition = m_titleItems[m_currentIndex].transform.localPosition + m_titleSelectSignOffset;
        TitleItemData data = m_allTitlesData[m_currentIndex];

        SetTipsTitle(data.titleDef.name);
        SetTipsAttr(data.titleDef);
        // Plays the title's animation, keyed by its id.
        m_titleInnerAnim.StartDraw(data.titleDef.id.ToString());
        // Titles have no buy state, so only states 0, 1 and 2 change the button.
        switch (data.state)
        {
            case 0:
                m_btn_equip.gameObject.SetActive(false);
                break;
            case 1:
                m_btn_equip.gameObject.SetActive(true);
                m_btn_equip.GetComponentInChildren<UILabel>().text = "装 备";
                break;
            case 2:
                m_btn_equip.gameObject.SetActive(true);
                m_btn_equip.GetComponentInChildren<UILabel>().text = "卸 下";
                break;
        }
        //显示未有此项称号的标签
        unActivityLabel.SetActive(data.state == 0);
    }

    /// <summary>
    /// 按钮事件
    /// </summary>
    void OnEquipClick()
    {
        // Acts on the row under m_currentIndex in the active tab. Each state leads to one request
        // or one alert.
        switch (m_currentPanel)
        {
            case PanelType.Fashion:
                if (m_currentIndex < m_allFashionsData.Count)
                {
                    FashionItemData data = m_allFashionsData[m_currentIndex];
                    if (data.state == 1)
                    {
                        // State 1 uses the owned item from its bag position, state 2 takes off the
                        // worn one, and state 3 opens the clothing shop list.
                        Global.mInterClient.BagUseItem(data.item.mPosition, data.itemDef.mTypeID, 1);
                    }
                    else if (data.state == 2)
                    {
                        Global.mInterClient.UndressItem(data.item.mPosition);
                    }
                    else if(data.state == 3)
                    {
                        Global.mInterClient.VcoinShopList((int)VcoinShopMgs.UseType.UT_Clothing, 0);
                    }
                    else
                    {
                        Global.Alert("未获得该时装");
                    }
                }
                break;
            case PanelType.Title:
                // While Global.isInDBQBFB is set, title changes are refused with an alert before
                // any lookup.
                if (Global.isInDBQBFB)
                {
                    Global.Alert("当前副本操作无效");
                    return;
                }
                if (m_currentIndex < m_allTitlesData.Count)
                {
                    TitleItemData data = m_allTitlesData[m_currentIndex];
                    if (data.state == 1)
                    {
                        // Sends PTOP_USE for an owned title and PTOP_UNSUSE for the one in use,
                        // both keyed by the title id.
                        Global.mInterClient.ReqOperatorTitle(data.titleDef.id, (int)PlayerTitleOper.PTOP_USE);
                    }
                    else if (data.state == 2)
                    {
                        Global.mInterClient.ReqOperatorTitle(data.titleDef.id, (int)PlayerTitleOper.PTOP_UNSUSE);
                    }
                    else
                    {
                        Global.Alert("未获得该称号");
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 按钮事件
    /// </summary>
    void OnAttributeClick()
    {

    }

    //帮助提示语 
    void OnHelpPress(bool press)
    {
        if (press)
        {
            // Uses the current PanelType value as the index into helpTitle and helpTexts. The
            // button is greyed while held and set back to white on release.
            PubHelp.Instance.ShowHelp(helpTitle[(int)m_currentPanel], helpTexts[(int)m_currentPanel].text, 99, "Default", 792, 412, 1f);
            m_btn_help.GetComponent<UISprite>().color = Color.gray;
            Global.OpenCloseSound();
        }
        else
        {
            PubHelp.Instance.Close();
            m_btn_help.GetComponent<UISprite>().color = Color.white;
        }
    }
    #endregion

    #region 称号外观旋转设置
    /// <summary>
    /// 播放称号动画
    /// </summary>
    void TitleAnimItem(tk2dSprite tkSprite, int titleID, InterSource.DisplayAnim TitleAnim, ref int mFrame)
    {
        // Shows one frame of the animation at path ch/<id> and advances mFrame, wrapping to 0
        // after the last frame. With 4 frames it shows 0, 1, 2, 3 and then 0 again.
        string path = "ch/" + titleID;

        TitleAnim = DisplayMap.mAnimLoader.LoadAnim(path, false, false);
        if (TitleAnim != null)
        {
            tk2dSpriteCollectionData sprCollect = TitleAnim.GetGameObject();
            if (sprCollect != null)
            {
                // A failed SetSprite, such as a missing frame name, is swallowed, and the frame
                // counter still advances.
                try
                {
                    tkSprite.SetSprite(sprCollect, mFrame.ToString());
                }
                catch
                {
                    titleID = 0;
                }
                mFrame++;

                if (mFrame > (sprCollect.Count - 1))
                {
                    mFrame = 0;
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Row data for one fashion. State 0 is unavailable, 1 is owned with a deadline, 2 is worn and
    /// 3 is buyable. item is null for states 0 and 3, and sort holds the tier key from
    /// UpdateFashionList.
    /// </summary>
    class FashionItemData
    {
        public int state;
        public InterItemDef itemDef;
        public InterItem item;
        public int sort;

        public FashionItemData(InterItemDef itemDef, InterItem item, int state,int sort)
        {
            this.itemDef = itemDef;
            this.state = state;
            this.item = item;
            this.sort = sort;
        }
    }

    /// <summary>
    /// Row data for one title. State 0 is not owned, 1 is owned and 2 is in use. deadline comes
    /// from the title's exptime, or is -1 when the title is not owned.
    /// </summary>
    class TitleItemData
    {
        public int state;
        public TitleDef titleDef;
        public int deadline;
        public int sort;

        public TitleItemData(TitleDef titleDef, int deadline,int state,int sort)
        {
            this.titleDef = titleDef;
            this.deadline = deadline;
            this.state = state;
            this.sort = sort;
        }
    }
}
