using System.Collections.Generic;

/// <summary>
/// The potions the character's helpers use. AllSJHPMPItemID holds the type ids of the companion's
/// HP and MP potions, AllSJHPMPItemPackID those of their packs (ItemUtil.IsSJMedicinal).
/// </summary>
public class ItemUser
{
    public static List<int> AllSJHPMPItemID = new List<int>();
    public static List<int> AllSJHPMPItemPackID = new List<int>();
}
