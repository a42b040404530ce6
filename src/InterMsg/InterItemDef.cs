namespace InterMsg
{
	public class InterItemDef
	{
	}
}
