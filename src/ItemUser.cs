using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The potions the character's helpers use. AllSJHPMPItemID holds the type ids of the companion's
/// HP and MP potions, AllSJHPMPItemPackID those of their packs (ItemUtil.IsSJMedicinal). AllHPItemID
/// and AllMPItemID hold the hero's HP and MP potions, best first; EscapeItemID the scrolls that take
/// the hero back to town, RandomItemID those that take it to a random place of the map.
/// </summary>
public class ItemUser
{
    public static List<int> AllSJHPMPItemID = new List<int>();
    public static List<int> AllSJHPMPItemPackID = new List<int>();
    public static List<int> AllHPItemID = new List<int>();
    public static List<int> AllMPItemID = new List<int>();
    public static List<int> EscapeItemID = new List<int>();
    public static List<int> RandomItemID = new List<int>();

    /// <summary>
    /// An automatic use waits this long after the last one of its kind, so that the checks every
    /// 0.2 s do not use several potions before the server's HP update comes.
    /// </summary>
    private const float AutoUseGap = 1f;

    private HookController mHook;
    private Dictionary<string, float> mLastUse = new Dictionary<string, float>();

    public ItemUser(HookController hook)
    {
        mHook = hook;
    }

    /// <summary>
    /// Uses an HP potion from the bag: the one the hook chose (UseHPItemID), else the first of
    /// AllHPItemID the bag holds; for the companion (sj) the first of AllSJHPMPItemID, through
    /// SQCtrl. auto: an automatic use, kept AutoUseGap apart from the last.
    /// </summary>
    public void AutoUseHpItem(bool auto, bool sj)
    {
        UsePotion(sj ? "sjhp" : "hp", sj ? 0 : mHook.UseHPItemID, sj ? AllSJHPMPItemID : AllHPItemID, auto, sj);
    }

    public void AutoUseMpItem(bool auto, bool sj)
    {
        UsePotion(sj ? "sjmp" : "mp", sj ? 0 : mHook.UseMPItemID, sj ? AllSJHPMPItemID : AllMPItemID, auto, sj);
    }

    /// <summary>
    /// Files a potion as the game learns its definition: an item of a restoring SubType (as its tip
    /// shows them: 1, 2 and 7, or 4, 5 and 8 at once) goes into AllHPItemID and AllMPItemID by what it
    /// restores (HPChange, MPChange), the most first.
    /// </summary>
    public static void Learn(InterMsg.InterItemDef def)
    {
        if (System.Array.IndexOf(new[] { 1, 2, 4, 5, 7, 8 }, def.SubType) < 0)
        {
            return;
        }
        File(AllHPItemID, def.mTypeID, def.HPChange, d => d.HPChange);
        File(AllMPItemID, def.mTypeID, def.MPChange, d => d.MPChange);
    }

    private static void File(List<int> ids, int typeID, int amount, System.Func<InterMsg.InterItemDef, int> restores)
    {
        if (amount <= 0 || ids.Contains(typeID))
        {
            return;
        }
        Dictionary<int, InterMsg.InterItemDef> defs = Global.mInterClient.mItemDesp2;
        lock (defs)
        {
            InterMsg.InterItemDef def;
            int at = ids.FindIndex(id => defs.TryGetValue(id, out def) && restores(def) < amount);
            ids.Insert(at < 0 ? ids.Count : at, typeID);
        }
    }

    /// <summary>
    /// Reads a town scroll; false when the bag holds none.
    /// </summary>
    public bool TryUseEscapeItem()
    {
        return UseFirst(EscapeItemID, false);
    }

    /// <summary>
    /// Reads a random teleport scroll; false when the bag holds none.
    /// </summary>
    public bool TryUseRandomItem()
    {
        return UseFirst(RandomItemID, false);
    }

    private void UsePotion(string kind, int chosen, List<int> ids, bool auto, bool sj)
    {
        float last;
        if (auto && mLastUse.TryGetValue(kind, out last) && Time.time - last < AutoUseGap)
        {
            return;
        }
        if ((chosen != 0 && UseFirst(new List<int> { chosen }, sj)) || UseFirst(ids, sj))
        {
            mLastUse[kind] = Time.time;
        }
    }

    /// <summary>
    /// Uses one of the first of typeIDs found in the bag (slots 0-74); false when none is there.
    /// </summary>
    private bool UseFirst(List<int> typeIDs, bool sj)
    {
        Dictionary<object, object> bag = Global.mInterClient.mMainCharacter.mItems;
        foreach (int typeID in typeIDs)
        {
            lock (bag)
            {
                for (int i = 0; i < 75; i++)
                {
                    object value;
                    InterMsg.InterItem item = bag.TryGetValue(i, out value) ? value as InterMsg.InterItem : null;
                    if (item == null || item.mTypeID != typeID || item.mZipNum <= 0)
                    {
                        continue;
                    }
                    if (sj)
                    {
                        SQCtrl.Instance.Slave_BagUse(item.mPosition, 1);
                    }
                    else
                    {
                        Global.mInterClient.BagUseItem(item.mPosition, item.mTypeID, 1);
                    }
                    return true;
                }
            }
        }
        return false;
    }
}
