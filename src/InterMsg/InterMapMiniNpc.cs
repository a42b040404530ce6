namespace InterMsg
{
	public class InterMapMiniNpc
	{
	}
}
