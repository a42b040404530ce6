using InterMsg;

/// <summary>
/// The map scene's shared state: mTarget is the main player's display object, mGround the map's
/// ground.
/// </summary>
public static class DisplayMap
{
	public static DisplayObjectPlayer mTarget;
	public static MapGround mGround;
	/// <summary>
	/// Whether the medal is shown over the player.
	/// </summary>
	public static bool mShowXunzhang;

	/// <summary>
	/// Shows the ghost's name over the display object.
	/// </summary>
	public static void SetGhostName(InterGhost ghost, DisplayObjectPlayer player)
	{
		player.mName = ghost.mName;
	}
}
