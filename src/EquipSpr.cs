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
