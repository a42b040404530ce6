// Stand-in for the platform SDK's API (sign-in and billing), which is not rebuilt: it only tells the game's version, from the settings file.
using System.Text.Json;
using UnityEngine;

public static class SDKApi
{
	/// <summary>
	/// The game's version, such as "1.0.0": "version" of the settings file (Resources/settings.json);
	/// empty when there is none.
	/// </summary>
	public static string getVersion()
	{
		TextAsset settings = Resources.Load<TextAsset>("settings");
		if (settings == null)
			return string.Empty;
		JsonElement version;
		using (JsonDocument doc = JsonDocument.Parse(settings.text))
		{
			if (doc.RootElement.TryGetProperty("version", out version))
				return version.GetString();
		}
		return string.Empty;
	}
}
