namespace InterMsg
{
	public class InterMapSafeArea
	{
	}
}
