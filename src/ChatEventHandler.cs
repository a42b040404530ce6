/// <summary>
/// What a chat line (ChatText) calls on the panel that made it: a click on a link, or on a voice
/// message.
/// </summary>
public interface ChatEventHandler
{
	void HadleLink(string link, ChatText sender);

	void PlayVoice(string voiceID);
}
