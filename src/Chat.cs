using System.Collections.Generic;

/// <summary>
/// The chat's channels and the messages kept for the chat window. Channel numbers: 0 private,
/// 1 nearby, 2 team, 3 guild, 4 world, 5 horn, 6 system; ChanelStr and colorStr give each one's
/// tag and its colour.
/// </summary>
public static class Chat
{
	private const int MAXMESSAGE = 200;

	public static string[] ChanelStr = new string[]
	{
		"[私聊]",
		"[附近]",
		"[队伍]",
		"[公会]",
		"[世界]",
		"[喇叭]",
		"[系统]"
	};

	public static string[] colorStr = new string[]
	{
		"[ff66ff]",
		"[ffffff]",
		"[00ff00]",
		"[00b1ff]",
		"[ffde00]",
		"[ff8400]",
		"[ff0000]"
	};

	private static List<string>[] mMessages = new List<string>[]
	{
		new List<string>(),
		new List<string>(),
		new List<string>(),
		new List<string>(),
		new List<string>(),
		new List<string>(),
		new List<string>()
	};

	/// <summary>
	/// Keeps a system message (channel 6).
	/// </summary>
	public static void AddSystemMsg(string text)
	{
		AddQitaMsg(6, text);
	}

	/// <summary>
	/// Keeps a message of the given channel; each channel keeps its last 200.
	/// </summary>
	public static void AddQitaMsg(int type, string text)
	{
		List<string> list = mMessages[type];
		list.Add(text);
		if (list.Count > MAXMESSAGE)
		{
			list.RemoveAt(0);
		}
	}
}
