namespace InterMsg
{
	public class InterMapMiniMonster
	{
	}
}
