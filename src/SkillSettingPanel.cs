using System.Collections.Generic;

/// <summary>
/// The quick setting of the skill screen: items shows the hero's learned skills of the class, in
/// the table's order (SkillParam.data), one an item; spare items hide.
/// </summary>
public class SkillSettingPanel : UnityEngine.MonoBehaviour
{
	public List<SkillSettingItem> items = new List<SkillSettingItem>();

	public void StartSkill()
	{
		int n = 0;
		for (int i = 0; i < SkillParam.data.GetLength(0); i++)
		{
			int skillID = SkillParam.data[i, 0];
			if (n < items.Count && SkillUtil.IsMyJobSkill(skillID) && SkillUtil.IsHasSkill(skillID))
			{
				items[n].gameObject.SetActive(true);
				items[n].LoadSKillIcon(skillID);
				n++;
			}
		}
		for (; n < items.Count; n++)
		{
			items[n].gameObject.SetActive(false);
		}
	}
}
