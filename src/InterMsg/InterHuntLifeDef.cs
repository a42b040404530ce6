namespace InterMsg
{
	public class InterHuntLifeDef
	{
	}
}
