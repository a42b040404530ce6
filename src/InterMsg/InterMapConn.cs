namespace InterMsg
{
	public class InterMapConn
	{
	}
}
