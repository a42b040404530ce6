namespace InterMsg
{
	public class InterGoods
	{
	}
}
