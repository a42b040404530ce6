namespace InterMsg
{
	public class Level
	{
	}
}
