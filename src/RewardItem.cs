using UnityEngine;
using InterMsg;

/// <summary>
/// One reward cell: the item's icon, quality frame and count, and a mark when it is bound. mName is
/// the item's name in its quality colour, filled once the definition is known.
/// </summary>
public class RewardItem : MonoBehaviour
{
    public UITexture icon;
    public UISprite effect;
    public UILabel num;
    public GameObject bindMark;
    public string mName = string.Empty;
    private int mItemId;

    public void AutoSetData(int itemId, string count, bool bind)
    {
        mItemId = itemId;
        mName = string.Empty;
        num.text = count;
        if (bindMark != null)
        {
            bindMark.SetActive(bind);
        }
        EquipUtil.GetDesp(itemId, SetDesp);
    }

    private void SetDesp(InterItemDef def, object param)
    {
        // A cell reused for another item before the answer came keeps the newer item.
        if (def.mTypeID != mItemId)
        {
            return;
        }
        mName = EquipUtil.GetEffectColorCode(def.mQuality) + def.mName + "[-]";
        if (effect != null)
        {
            effect.spriteName = EquipUtil.GetEffectColor(def.mQuality);
        }
        if (icon != null)
        {
            Global.netload.LoadData("data/i/" + ToolsID2String.tran(def.mIconID) + ".png", LoadDone, def.mTypeID);
        }
    }

    private void LoadDone(object retValue, object param)
    {
        byte[] data = (byte[])retValue;
        if (data == null || (int)param != mItemId)
        {
            return;
        }
        icon.mainTexture = Global.byte2texture(data);
    }
}
