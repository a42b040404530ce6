namespace InterMsg
{
	public class InterTask
	{
	}
}
