/// <summary>
/// One floating tip: its text and its kind, which picks the colour and the tip line it shows on
/// (KillGain tips have their own line).
/// </summary>
public class MessageTip
{
	public enum MessageType
	{
		System,
		Get,
		Lose,
		KillGain,
	}

	public string mMessage;
	public MessageType mType;
}
