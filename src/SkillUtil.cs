/// <summary>
/// The hero's skills: which the hero has learned, and which belong to its class (warrior 100:
/// skills 1xx, mage 101: 4xx, taoist 102: 5xx).
/// </summary>
public static class SkillUtil
{
	public static bool IsHasSkill(int skillID)
	{
		return Global.mInterClient.mMainCharacter.mSkills.ContainsKey(skillID);
	}

	public static bool IsMyJobSkill(int skillID)
	{
		switch (Global.mInterClient.mMainCharacter.mJob)
		{
			case 100:
				return skillID / 100 == 1;
			case 101:
				return skillID / 100 == 4;
			case 102:
				return skillID / 100 == 5;
		}
		return false;
	}
}
