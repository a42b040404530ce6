using UnityEngine;

/// <summary>
/// The game's settings, read from the settings file shipped with its resources (settings.json).
/// </summary>
public static class config
{
	public static JsonData Settings = JsonMapper.ToObject(Resources.Load<TextAsset>("settings").text);

	public static string defaultIP = (string)Settings["defaultIP"];
	public static string ASSERT_PATH = (string)Settings["ASSERT_PATH"];
	public static bool SongShen = (bool)Settings["SongShen"];

	/// <summary>
	/// The resource server's folder (setting "serverRes"), ending in '/', as Global.serverRes wants
	/// it: a URL as given (a loopback address), else a folder of the game's resources as a file:// URL.
	/// </summary>
	public static string serverRes = ResFolder((string)Settings["serverRes"]);

	private static string ResFolder(string res)
	{
		if (!res.Contains("://"))
			res = "file://" + System.IO.Path.GetFullPath(System.IO.Path.Combine(Resources.RootPath, res));
		return res.EndsWith("/") ? res : res + "/";
	}
}
