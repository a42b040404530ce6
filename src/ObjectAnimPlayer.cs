/// <summary>
/// The animation player of a display object (DisplayObjectPlayer.mPlayer). Direction is the way it
/// faces, 0 to 7; the frames themselves are the engine's drawing.
/// </summary>
public class ObjectAnimPlayer
{
	public int Direction;
}
