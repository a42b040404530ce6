using System;
using InterMsg;
using UnityEngine;

/// <summary>
/// The item cell of the panels: an item type's icon, quality frame and name in its quality colour.
/// SetItem takes an item of the bag or a bare type id. The definition comes through
/// EquipUtil.GetDesp, so it may come later; loadDone is called once it is shown. With showTip a
/// click opens the item's tip. An inactive cell (an item not owned) is drawn dark.
/// </summary>
public class CommonItem : MonoBehaviour
{
    public UITexture m_tex_icon;
    public UISprite m_spr_quality;
    public UILabel m_lbl_name;

    protected InterItem m_item;
    protected InterItemDef m_itemDef;
    protected int m_typeId;
    protected bool m_showTip;

    public InterItem Item
    {
        get { return m_item; }
    }

    public InterItemDef ItemDef
    {
        get { return m_itemDef; }
    }

    public virtual void SetItem(InterItem item, bool showTip, Action loadDone = null, bool active = true)
    {
        Show(item, item.mTypeID, showTip, loadDone, active);
    }

    public virtual void SetItem(int typeId, bool showTip, Action loadDone = null, bool active = true)
    {
        Show(null, typeId, showTip, loadDone, active);
    }

    void Show(InterItem item, int typeId, bool showTip, Action loadDone, bool active)
    {
        m_item = item;
        m_itemDef = null;
        m_typeId = typeId;
        m_showTip = showTip;
        EquipUtil.GetDesp(typeId, (def, param) =>
        {
            // A cell given another item before the answer came keeps the newer one.
            if (m_typeId != typeId)
            {
                return;
            }
            m_itemDef = def;
            if (m_lbl_name != null)
            {
                m_lbl_name.text = EquipUtil.GetEffectColorCode(def.mQuality) + def.mName + "[-]";
            }
            if (m_spr_quality != null)
            {
                m_spr_quality.spriteName = EquipUtil.GetEffectColorName(def.mQuality);
            }
            if (m_tex_icon != null)
            {
                m_tex_icon.color = active ? Color.white : Color.black;
                Global.netload.LoadData("data/i/" + def.mIconID.tran() + ".png", (res, p) =>
                {
                    if (m_typeId == typeId && res != null)
                    {
                        m_tex_icon.mainTexture = Global.byte2texture((byte[])res);
                    }
                });
            }
            if (loadDone != null)
            {
                loadDone();
            }
        });
    }

    public virtual void Clear()
    {
        m_item = null;
        m_itemDef = null;
        m_typeId = 0;
        m_showTip = false;
        if (m_lbl_name != null)
        {
            m_lbl_name.text = string.Empty;
        }
        if (m_spr_quality != null)
        {
            m_spr_quality.spriteName = string.Empty;
        }
        if (m_tex_icon != null)
        {
            m_tex_icon.mainTexture = null;
        }
    }

    public virtual void OnClick()
    {
        if (m_showTip && m_typeId > 0)
        {
            ItemTipPanel.Instance.Init(m_item, m_typeId, string.Empty, true, true, -1, false);
        }
    }
}
