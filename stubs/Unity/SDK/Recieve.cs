// Stand-in for the platform SDK's receiver (sign-in and billing), which is not rebuilt: it knows
// no SDK values, so every key answers empty, and a charge is never paid.
using System.Collections.Generic;
using UnityEngine;

public class Recieve
{
	private static readonly Dictionary<string, string> mValues = new Dictionary<string, string>();

	public static string GetSDKValue(string key)
	{
		string value;
		return mValues.TryGetValue(key, out value) ? value : string.Empty;
	}

	/// <summary>
	/// Asks the platform to charge amount (the price times 100) for a purchase of the given kind. There is no
	/// billing service: the request is logged and never paid, so no coins ever arrive.
	/// </summary>
	public void ChargeCoin(int amount, int kind)
	{
		Debug.Log("charge of " + amount + " (kind " + kind + ") not paid: there is no billing service");
	}
}
