namespace InterMsg
{
	public class InterGhost
	{
	}
}
