using UnityEngine;

/// <summary>
/// One award slot of the welfare and activity panels: the item's icon (from its definition, which
/// may come later), its count when above one, and Lock, which the panels show when the item is
/// bound. A click sends UIMSG.NORMALITEM_CLICK with the slot (the panels show the item's tip), or
/// calls onClick when init was given one.
/// </summary>
public class NormalItemStruct : MonoBehaviour
{
    public UITexture Icon;
    public UILabel NumLabel;
    public GameObject Lock;
    public int id;
    private System.Action<NormalItemStruct> onClick;

    public void init(int id, int num, System.Action<NormalItemStruct> onClick = null, bool showNum = true)
    {
        this.id = id;
        this.onClick = onClick;
        ItemActiveStatusUpdate(true);
        NumLabel.text = showNum && num > 1 ? num.ToString() : string.Empty;
        Icon.mainTexture = null;
        EquipUtil.GetDesp(id, (def, param) =>
        {
            // A slot given another item before the answer came keeps the newer one.
            if (this.id != id)
            {
                return;
            }
            Global.netload.LoadData("data/i/" + def.mIconID.tran() + ".png", (res, p) =>
            {
                if (this.id == id && res != null)
                {
                    Icon.mainTexture = Global.byte2texture((byte[])res);
                }
            });
        });
    }

    public void ItemActiveStatusUpdate(bool state)
    {
        gameObject.SetActive(state);
    }

    public void OnClick()
    {
        if (onClick != null)
        {
            onClick(this);
        }
        else
        {
            AFEngine.MsgDispatch.SendMsg((int)UIMSG.NORMALITEM_CLICK, this);
        }
    }
}
