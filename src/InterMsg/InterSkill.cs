namespace InterMsg
{
	public class InterSkill
	{
	}
}
