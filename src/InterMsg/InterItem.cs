namespace InterMsg
{
	public class InterItem
	{
	}
}
