using InterMsg;

/// <summary>
/// The map scene's shared state: mTarget is the main player's display object.
/// </summary>
public static class DisplayMap
{
	public static DisplayObjectPlayer mTarget;

	/// <summary>
	/// Shows the ghost's name over the display object.
	/// </summary>
	public static void SetGhostName(InterGhost ghost, DisplayObjectPlayer player)
	{
		player.mName = ghost.mName;
	}
}
