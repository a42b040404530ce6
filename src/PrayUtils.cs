using System.Collections.Generic;

/// <summary>
/// Refining (pray) helpers: an attribute is at its best when its value and its max have reached
/// those of the attribute's cap.
/// </summary>
public static class PrayUtils
{
    public static bool IsBest(EquipProperty cur, EquipProperty best)
    {
        return (cur.value ?? 0) >= (best.value ?? 0) && (cur.max ?? 0) >= (best.max ?? 0);
    }

    /// <summary>
    /// Whether every attribute of cur that has a cap in best is at it.
    /// </summary>
    public static bool IsBest(List<EquipProperty> cur, List<EquipProperty> best)
    {
        foreach (EquipProperty prop in cur)
        {
            EquipProperty bestProp = EquipProperty.FindPropFromListByName(best, prop.name);
            if (bestProp != null && !IsBest(prop, bestProp))
            {
                return false;
            }
        }
        return true;
    }
}
