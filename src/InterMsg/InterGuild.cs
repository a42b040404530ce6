namespace InterMsg
{
	public class InterGuild
	{
	}
}
