/// <summary>
/// The game scene's receiver. GameScale is how many screen pixels a map pixel takes.
/// </summary>
public static class GameMsgReceive
{
	public static float GameScale = 1.0f;
}
