using UnityEngine;

/// <summary>
/// A player shown on the map: the name over its head among what it keeps.
/// </summary>
public class DisplayObjectPlayer : MonoBehaviour
{
	public string mName;
	/// <summary>
	/// The experience gain floating over the player, as the last Add_Exp showed it.
	/// </summary>
	public string mExpTip;

	/// <summary>
	/// Shows an experience gain over the player, with its multiple when above one.
	/// </summary>
	public void Add_Exp(int exp, int multiple)
	{
		mExpTip = "+" + exp + (multiple > 1 ? " x" + multiple : "");
	}
}
