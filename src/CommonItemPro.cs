using System;
using InterMsg;
using UnityEngine;

/// <summary>
/// An item cell with a count and its own click action, called with the cell and its item (null
/// for an empty cell). A count of 0 or less is hidden.
/// </summary>
public class CommonItemPro : CommonItem
{
    public UILabel m_lbl_num;

    protected Action<CommonItemPro, InterItem> m_clickAction;

    public void SetNum(int num)
    {
        if (m_lbl_num != null)
        {
            m_lbl_num.text = num > 0 ? num.ToString() : string.Empty;
        }
    }

    public void SetClickAction(Action<CommonItemPro, InterItem> action)
    {
        m_clickAction = action;
    }

    public override void Clear()
    {
        base.Clear();
        SetNum(0);
    }

    public override void OnClick()
    {
        if (m_clickAction != null)
        {
            m_clickAction(this, m_item);
        }
        else
        {
            base.OnClick();
        }
    }
}
