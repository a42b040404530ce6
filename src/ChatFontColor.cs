using System.Collections.Generic;

/// <summary>
/// NGUI colour codes of the chat text, by part: "其他" = plain text, "玩家" = player names,
/// "VIP" = the VIP mark.
/// </summary>
public static class ChatFontColor
{
	public static Dictionary<string, string> messageColor = new Dictionary<string, string>
	{
		{ "其他", "[ffffff]" },
		{ "玩家", "[00ccff]" },
		{ "VIP", "[ff8400]" },
	};
}
