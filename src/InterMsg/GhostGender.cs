namespace InterMsg
{
	public enum GhostGender
	{
	}
}
