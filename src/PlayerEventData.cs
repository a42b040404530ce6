/// <summary>
/// An action a display object did (event MsgCodeDefine.PlayerEvent): actor is the object, action
/// what it did (6: it was struck).
/// </summary>
public class PlayerEventData
{
	public DisplayObjectPlayer actor;
	public int action;
}
