/// <summary>
/// The mouse events sent as event 32897 (ChatMessage reads them as int): 11 is a right button
/// press, which closes open action panels on its second time.
/// </summary>
public enum MouseState
{
	BUTTONR_DOWM = 11
}
