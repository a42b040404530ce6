namespace InterMsg
{
	public class InterStatus
	{
	}
}
