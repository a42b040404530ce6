namespace InterMsg
{
	/// <summary>
	/// Values of InterGhost.mGhostGender.
	/// </summary>
	public enum GhostGender
	{
		Player_Gender_Female = 201,
	}
}
