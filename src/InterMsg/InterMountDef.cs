namespace InterMsg
{
	public class InterMountDef
	{
	}
}
