using UnityEngine;
using InterMsg;

/// <summary>
/// The slot widget that shows one item: its quality effect frame, the mark comparing it with the
/// worn gear, and the mark for an item the character's class cannot use.
/// </summary>
public class EquipSpr : MonoBehaviour
{
    /// <summary>
    /// The item shown.
    /// </summary>
    public InterItem it;
    /// <summary>
    /// The quality effect frame around the icon.
    /// </summary>
    public UISprite ItemEffectTex;
    /// <summary>
    /// The power compare mark: better_1 when the item is stronger than the worn gear, better_2
    /// when weaker.
    /// </summary>
    public UISprite EquipTitle;
    /// <summary>
    /// Shown over an item that is not for the character's class.
    /// </summary>
    public GameObject NotMyJob;

    /// <summary>
    /// Shows item: with compare, the mark comparing it with the worn gear (none otherwise); with
    /// effect, its quality frame (its definition must be known).
    /// </summary>
    public void EquipSprInit(InterItem item, bool compare, bool effect)
    {
        it = item;
        if (compare)
        {
            ItemUtil.SetEquipPowerTitle(this);
        }
        else
        {
            EquipTitleInit(-1);
        }
        if (effect && ItemEffectTex != null)
        {
            ItemUtil.SetItemEffect(this);
        }
    }

    /// <summary>
    /// The icon, the count and the bound mark of an award shown by type id (not a bag item).
    /// </summary>
    public UITexture Icon;
    public UILabel NumLabel;
    public GameObject BindMark;

    /// <summary>
    /// Shows an award by its item type: the count text num, the bound mark, and the icon (from the
    /// type's definition, which may come later) drawn at depth.
    /// </summary>
    public void EquipSprInit(int typeID, string num, bool bind, int depth)
    {
        it = null;
        NumLabel.text = num;
        BindMark.SetActive(bind);
        Icon.depth = depth;
        Icon.mainTexture = null;
        EquipUtil.GetDesp(typeID, (def, param) => LoadIcon(def.mIconID));
    }

    /// <summary>
    /// Shows an award that is not an item (of the given kind, e.g. 3), by its key, which names its
    /// icon; no count and no bound mark.
    /// </summary>
    public void EquipSprInit(int kind, int key, int depth)
    {
        it = null;
        NumLabel.text = string.Empty;
        BindMark.SetActive(false);
        Icon.depth = depth;
        Icon.mainTexture = null;
        LoadIcon(key);
    }

    private void LoadIcon(int iconID)
    {
        Global.netload.LoadData("data/i/" + iconID.tran() + ".png", (res, p) =>
        {
            if (res != null)
            {
                Icon.mainTexture = Global.byte2texture((byte[])res);
            }
        });
    }

    /// <summary>
    /// Shows the compare mark for a result of ItemUtil.CheckItemPower: 0 weaker, 1 stronger.
    /// Anything else (-1 no comparison, 2 equal) hides it.
    /// </summary>
    public void EquipTitleInit(int compared)
    {
        if (EquipTitle == null)
        {
            return;
        }
        switch (compared)
        {
            case 0:
                EquipTitle.gameObject.SetActive(true);
                EquipTitle.spriteName = "better_2";
                break;
            case 1:
                EquipTitle.gameObject.SetActive(true);
                EquipTitle.spriteName = "better_1";
                break;
            default:
                EquipTitle.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// notMine true shows the mark for an item the character's class cannot use.
    /// </summary>
    public void SetGoodsIsBelongMyJob(bool notMine)
    {
        if (NotMyJob != null)
        {
            NotMyJob.SetActive(notMine);
        }
    }
}
