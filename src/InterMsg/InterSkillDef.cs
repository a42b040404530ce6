namespace InterMsg
{
	public class InterSkillDef
	{
	}
}
