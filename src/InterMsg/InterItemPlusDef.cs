namespace InterMsg
{
	public class InterItemPlusDef
	{
	}
}
