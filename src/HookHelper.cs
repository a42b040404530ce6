/// <summary>
/// Auto-fight's checks on the hero's skills: whether the MP suffices for a cast, and calling the
/// companion back to the field.
/// </summary>
public class HookHelper
{
	private HookController mHook;

	public HookHelper(HookController hook)
	{
		mHook = hook;
	}

	/// <summary>
	/// Whether the hero's MP pays for skillID at its learned level. The cost at level L is the
	/// table's base (SkillParam.data column 6) plus column 5 times (L + 1) / 4; at level 1 this is
	/// the cost the skill screen shows. A skill outside the table costs nothing.
	/// </summary>
	public bool IsEnoughMp(int skillID)
	{
		InterMsg.InterCharacter hero = Global.mInterClient.mMainCharacter;
		object learned;
		int level = hero.mSkills.TryGetValue(skillID, out learned) ? ((InterMsg.InterSkill)learned).mLevel : 1;
		for (int i = 0; i < SkillParam.data.GetLength(0); i++)
		{
			if (SkillParam.data[i, 0] == skillID)
			{
				return hero.mMp >= SkillParam.data[i, 6] + SkillParam.data[i, 5] * (level + 1) / 4;
			}
		}
		return true;
	}

	/// <summary>
	/// Calls the companion back when it exists, is off the field and its revival wait is over.
	/// </summary>
	public void TryUesZhaoHuan()
	{
		SQCtrl sj = SQCtrl.Instance;
		if (sj != null && sj.nID != 0 && !sj.isInScenes)
		{
			sj.PlayerReliveCallSJ();
		}
	}
}
