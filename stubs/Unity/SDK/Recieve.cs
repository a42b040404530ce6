// Stand-in for the platform SDK's receiver (sign-in and billing), which is not rebuilt: it knows
// no SDK values, so every key answers empty.
using System.Collections.Generic;

public static class Recieve
{
	private static readonly Dictionary<string, string> mValues = new Dictionary<string, string>();

	public static string GetSDKValue(string key)
	{
		string value;
		return mValues.TryGetValue(key, out value) ? value : string.Empty;
	}
}
