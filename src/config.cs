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
}
