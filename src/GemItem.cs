/*
 * Drives one gem socket slot: it shows the item set by SetItem, picks one of three states from it,
 * and sends button clicks to the owning GemUIPanel according to that state. Init has to run before
 * any click is handled, because it stores the panel and registers the click and press handlers.
 * m_holdType is the value passed to the panel. m_index is passed to the separate action set by
 * SetClickAction. SetItem with 0 clears the slot, and SetState keeps the button's sprite and label
 * in step with the state.
 */
using System;
using InterMsg;
using UnityEngine;

public class GemItem : MonoBehaviour
{
    public UIButton m_button;

    public Treasure_ResultItem m_item;

    public Transform m_redPoint;

    public GameObject m_tip;

    public int m_holdType;

    public int itemId;

    protected GemUIPanel m_panel;

    protected State currentState;

    /// <summary>
    /// Stays -1 until Init assigns the slot's position.
    /// </summary>
    protected int m_index = -1;

    protected Action<int> onClick;

    public enum State
    {
        /// <summary>
        /// 未装载
        /// </summary>
        Empty,
        /// <summary>
        /// 装载
        /// </summary>
        Gem,
        /// <summary>
        /// 满级
        /// </summary>
        GemMax
    }

    /// <summary>
    /// The panel is stored before the handlers are registered, because OnButtonClick calls it. Each
    /// call appends another pair of handlers to the button's lists.
    /// </summary>
    public void Init(int index, GemUIPanel panel)
    {
        m_panel = panel;
        InitEvent();
        m_index = index;
    }

    /// <summary>
    /// 按钮点击事件
    /// </summary>
    private void InitEvent()
    {
        m_button.onClick.Add(new EventDelegate(OnButtonClick));
        m_button.onPress.Add(new EventDelegate(Global.OpenCloseSound));
    }

    public void SetClickAction(Action<int> onClick)
    {
        this.onClick = onClick;
    }

    public void SetItem(int typeId)
    {
        itemId = typeId;
        // A typeId of 0 means an empty slot. Any other id loads the item, and IsMaxGem chooses
        // between the Gem and GemMax states.
        if (typeId != 0)
        {
            m_tip.SetActive(false);
            m_item.init(typeId);
            if (InterGemDef.IsMaxGem(typeId))
            {
                SetState(State.GemMax);
            }
            else
            {
                SetState(State.Gem);
            }
        }
        else
        {
            m_tip.SetActive(true);
            // Hides the loading indicator and clears the icon and quality textures, so no image of
            // the previous gem is left in an emptied slot.
            m_item.Loading.SetActive(false);
            m_item.ico.ClearTexture();
            m_item.Quality.ClearTexture();
            SetState(State.Empty);
        }

    }

    /// <summary>
    /// 设置状态，按钮图片与文字
    /// </summary>
    /// <param name="state">镶嵌状态</param>
    private void SetState(State state)
    {
        currentState = state;
        switch (state)
        {
            case State.Empty:
                // Takes the first UISprite and the first UILabel that GetComponentsInChildren
                // finds under the button, so the button's hierarchy must keep the intended sprite
                // and label in first place. Empty and Gem share "button_1"; only GemMax uses
                // "button_3".
                m_button.GetComponentsInChildren<UISprite>()[0].spriteName = "button_1";
                m_button.GetComponentsInChildren<UILabel>()[0].text = "镶嵌";
                break;
            case State.Gem:
                m_button.GetComponentsInChildren<UISprite>()[0].spriteName = "button_1";
                m_button.GetComponentsInChildren<UILabel>()[0].text = "吞噬";
                break;
            case State.GemMax:
                m_button.GetComponentsInChildren<UISprite>()[0].spriteName = "button_3";
                m_button.GetComponentsInChildren<UILabel>()[0].text = "吞噬";
                break;
        }

    }

    private void OnButtonClick()
    {
        // currentState is the state last set by SetItem. Before any SetItem call it holds the
        // enum's default value, Empty, so a click goes to the inset handler.
        switch (currentState)
        {
            case State.Empty:
                m_panel.OnGemInsetClick(m_holdType);
                break;
            case State.Gem:
                m_panel.OnGemDevourClick(m_holdType);
                break;
            case State.GemMax:
                // A full-level gem shows an alert and does not call the panel.
                Global.Alert("该魂石已满级");
                break;
        }
    }

    protected void OnClick()
    {
        // Passes m_index, not m_holdType, to the action set by SetClickAction. It does nothing
        // when no action is set.
        if (onClick != null)
        {
            onClick(m_index);
        }
    }
}
