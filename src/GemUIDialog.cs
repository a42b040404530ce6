/*
 * MonoBehaviour popup that lists the items a player can choose for one equipment position. In gem
 * mode (PanelName.魂石) it shows backpack gems of one subtype from GemSystem.PacksackGems; in rune
 * mode it shows SQCtrl.Instance.GetRunes(pos). In inset mode one cell is selected and marked with
 * m_selected; in devour mode cells toggle their own markers and the experience to be gained is
 * summed. InitData must be called to show and fill the grid. OnItemClick changes the selection,
 * OnButtonClick turns it into a request to GemSystem or SQCtrl, and Close only hides the object.
 */
using System;
using System.Collections.Generic;
using InterMsg;
using UnityEngine;

public class GemUIDialog : MonoBehaviour
{
    /// <summary>
    /// The Chinese members are aliases with the same values as Inset and Devour.
    /// </summary>
    public enum Type
    {
        Inset,
        Devour,
        镶嵌 = Inset,
        吞噬 = Devour
    }

    public enum PanelName
    {
        魂石,
        符文
    }

    public UIButton m_button;
    public CommonItemPro m_prefab_item;
    public GameObject m_prefab_selected;
    public Transform m_selected;
    public Transform m_itemRoot;
    public UIScrollView m_scrollView;
    public UILabel m_title;
    public UILabel m_buttonText;
    public UIEventTrigger m_bg;
    public UILabel m_selectedGem;

    /// <summary>
    /// Position of the single-selection marker relative to the clicked cell.
    /// </summary>
    protected Vector3 SELECTED_OFFSET = new Vector3(-122, 105);
    /// <summary>
    /// Cell components, one per entry in the padded data list (including null placeholders).
    /// </summary>
    protected List<CommonItemPro> m_items = new List<CommonItemPro>();
    /// <summary>
    /// One check marker per cell index. Markers are kept across refreshes and reused by index, only
    /// being hidden again.
    /// </summary>
    protected List<GameObject> m_mulSelecteds = new List<GameObject>();
    /// <summary>
    /// Indices into m_items of the cells chosen in devour mode.
    /// </summary>
    protected List<int> m_mulSelectedIndex = new List<int>();

    protected int typeId;
    protected Type dialogType;
    protected GemUIDialog.PanelName panelName;
    protected int pos;
    protected int type;
    /// <summary>
    /// -1 means no cell is selected in inset mode.
    /// </summary>
    protected int currentSelected;

    protected int currentDevourExp
    {
        get
        {
            return m_currentDevourExp;
        }

        // The label shows the total only when it is positive. It reads the type field for the gem
        // name, so type must be set first.
        set
        {
            m_currentDevourExp = value;
            if (value > 0)
            {
                m_selectedGem.text = string.Format("[BEB3A7]吞噬可获得{0}经验：[-][00FF00]{1}", GemSystem.GetGemTypeName(type), value);
            }
            else
            {
                m_selectedGem.text = string.Empty;
            }
        }
    }

    private int m_currentDevourExp;

    void Awake()
    {
        // Handlers are wired once here; InitData can then refresh the dialog any number of times.
        m_button.onClick.Add(new EventDelegate(OnButtonClick));
        m_button.onPress.Add(new EventDelegate(Global.OpenCloseSound));
        m_bg.onClick.Add(new EventDelegate(Close));
        m_bg.onPress.Add(new EventDelegate(Global.OpenCloseSound));
    }

    public void InitData(int pos, int type, Type dialogType, GemUIDialog.PanelName panel = GemUIDialog.PanelName.魂石)
    {
        // Sets the fields and resets the selection before UpdateGems, because the cell callbacks
        // and the label read them. The title joins the panel name and the button text, for example
        // "魂石镶嵌".
        this.gameObject.AFShow();
        this.pos = pos;
        this.type = type;
        this.dialogType = dialogType;
        this.panelName = panel;
        currentSelected = -1;
        currentDevourExp = 0;
        m_selectedGem.text = string.Empty;

        m_selected.gameObject.AFHide();
        m_scrollView.ResetPosition();

        switch (dialogType)
        {
            case Type.Inset:
                m_buttonText.text = "镶嵌";
                break;

            case Type.Devour:
                m_buttonText.text = "吞噬";
                break;
        }

        m_title.text = panel.ToString() + m_buttonText.text;

        UpdateGems(type);
    }

    /// <summary>
    /// Always fills at least 16 cells. At 16 or fewer items it pads with nulls up to 16; above that
    /// it rounds up to a multiple of 4. For example, 5 items gain 11 nulls, 18 items gain 2 (20
    /// cells), and 20 items gain none.
    /// </summary>
    private void UpdateGems(int type)
    {
        var datas = panelName == PanelName.魂石 ? GemSystem.PacksackGems((item) => item.mSubType == type) : SQCtrl.Instance.GetRunes(pos);

        // 默认满格
        var count = datas.Count;
        var placeholderCount = 0;
        if (count > 16)
        {
            placeholderCount = datas.Count % 4;
            placeholderCount = placeholderCount > 0 ? 4 - placeholderCount : 0;
        }
        else
        {
            placeholderCount = 16 - count;
        }

        for (var i = 0; i < placeholderCount; i++)
        {
            datas.Add(null);
        }

        // Devour selections are dropped because cell indices are rebuilt. currentDevourExp is not
        // touched here.
        m_mulSelectedIndex.Clear();
        UIUtils.SetUIItemList(m_itemRoot, m_prefab_item,
            datas, ref m_items, (data, item, index) =>
            {
                // UI表现逻辑
                BoxCollider bcol = item.GetComponent<BoxCollider>();
                // Every cell is forced to a 95×95 collider and widget, and given a drag component
                // so it can scroll the grid.
                bcol.size = new Vector3(95, 95, 1);
                UIWidget uiwidget = item.GetComponent<UIWidget>();
                if (uiwidget == null)
                {
                    uiwidget = item.gameObject.AddComponent<UIWidget>();
                }

                uiwidget.width = 95;
                uiwidget.height = 95;
                UIDragScrollView uiscrollview = item.GetComponent<UIDragScrollView>();
                if (uiscrollview == null)
                {
                    uiscrollview = item.gameObject.AddComponent<UIDragScrollView>();
                }

                // A marker is created only for indices not seen before; existing ones are just
                // hidden, so no selection carries over.
                if (m_mulSelecteds.Count <= index)
                {
                    var selected = GameObject.Instantiate(m_prefab_selected, item.transform);
                    selected.transform.localScale = Vector3.one;
                    selected.transform.localPosition = new Vector3(16, -18);
                    m_mulSelecteds.Add(selected);
                    selected.AFHide();
                }
                else
                {
                    m_mulSelecteds[index].AFHide();
                }

                item.SetClickAction((p0, p1) =>
                {

                    // The lambda captures this cell's index, which OnItemClick uses to look up
                    // m_items.
                    OnItemClick(index);
                }
                );

                // 自身特殊UI表现
                // 移除内置的CommonItem的NAme 显示
                item.m_lbl_name = null;
                if (data != null)
                {
                    item.SetItem(data, false, null, true);

                    // Devour mode shows the stack size mZipNum; inset mode passes 0.
                    item.SetNum(dialogType == Type.Inset ? 0 : data.mZipNum);
                }
                else
                {
                    item.Clear();
                }
            }, null, true);
    }

    void OnButtonClick()
    {
        switch (dialogType)
        {
            case Type.Inset:
            {
                // Inset needs a selected cell. Rune inset is sent through FuWen_Devour with a
                // single backpack position.
                if (currentSelected < 0)
                {
                    Global.Alert(string.Format("请选择要镶嵌的{0}", panelName.ToString()));
                }
                else
                {
                    // The bounds check and the Item check skip a selection that no longer points
                    // at a filled cell.
                    if (m_items.Count > currentSelected)
                    {
                        CommonItemPro item = m_items[currentSelected];
                        if (item && item.Item != null)
                        {
                            if (panelName == PanelName.魂石)
                            {
                                GemSystem.Req_Inset(pos, type, item.Item.mPosition);
                            }
                            else
                            {
                                SQCtrl.Instance.FuWen_Devour(pos, new List<int>()
                                {
                                    item.Item.mPosition
                                });
                            }
                        }
                    }
                }
            }
            break;

            case Type.Devour:
            {
                if (m_mulSelectedIndex.Count == 0)
                {
                    Global.Alert(string.Format("请选择要吞噬的{0}", panelName.ToString()));
                }
                else
                {
                    // Turns the selected indices into backpack positions, skipping any index that
                    // is out of range or empty.
                    var posList = new List<int>();
                    foreach (var loopIndex in m_mulSelectedIndex)
                    {
                        if (m_items.Count > loopIndex && m_items[loopIndex] && m_items[loopIndex].Item != null)
                        {
                            posList.Add(m_items[loopIndex].Item.mPosition);
                        }
                    }

                    if (panelName == PanelName.魂石)
                    {
                        GemSystem.Req_Devour(pos, type, posList);
                    }
                    else
                    {
                        SQCtrl.Instance.FuWen_Devour(pos, posList);
                    }
                }
            }
            break;
        }
    }

    void OnItemClick(int index)
    {
        // Clicks on placeholder cells have no Item and change nothing.
        var item = m_items[index];
        switch (dialogType)
        {
            case Type.Inset:
            {
                if (item.Item != null)
                {
                    currentSelected = index;
                    if (panelName == PanelName.魂石)
                    {
                        var gemDef = InterGemDef.GetData(item.Item.mTypeID);
                        if (gemDef != null)
                        {
                            m_selectedGem.text = "[BEB3A7]当前选中：[00FF00]" + gemDef.name;
                        }
                    }
                    else
                    {
                        // The rune name arrives through a callback, so the label can update after
                        // the marker has moved.
                        Global.uiMsgReceive.getInterItemDef(item.Item.mTypeID, def =>
                        {
                            if (def != null)
                            {
                                m_selectedGem.text = "[BEB3A7]当前选中：[00FF00]" + def.mName;
                            }
                        });
                    }

                    m_selected.gameObject.AFShow();
                    m_selected.localPosition = item.transform.localPosition + SELECTED_OFFSET;
                }
            }
            break;

            case Type.Devour:
            {
                if (item.Item != null)
                {
                    // The marker is toggled first, and its new state decides whether this click
                    // adds or removes the cell.
                    m_mulSelecteds[index].SetActive(!m_mulSelecteds[index].activeSelf);
                    var exp = 0;
                    // Runes, and gems without a definition, take their experience from the
                    // fuwen_config "addexp" entry.
                    var gemDef = panelName == PanelName.魂石 ? InterGemDef.GetData(item.Item.mTypeID) : null;
                    if (gemDef != null)
                    {
                        exp = gemDef.give_exp;
                    }
                    else
                    {
                        exp = AFJsonUtil.GetJsonInt("fuwen_config", item.Item.mTypeID.ToString(), "addexp");
                    }

                    if (m_mulSelecteds[index].activeSelf)
                    {
                        if (!m_mulSelectedIndex.Contains(index))
                        {
                            m_mulSelectedIndex.Add(index);
                            // Experience is per unit times the stack size; for example, give_exp
                            // 20 with mZipNum 3 adds 60, and clicking again takes 60 away. The
                            // Contains checks stop the total from being counted twice.
                            currentDevourExp += exp * item.Item.mZipNum;
                        }
                    }
                    else
                    {
                        if (m_mulSelectedIndex.Contains(index))
                        {
                            m_mulSelectedIndex.Remove(index);
                            currentDevourExp -= exp * item.Item.mZipNum;
                        }
                    }
                }
            }
            break;
        }
    }

    public void Close()
    {
        this.gameObject.AFHide();
    }
}
