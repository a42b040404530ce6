using UnityEngine;

/// <summary>
/// The panel that offers a newly got item that is better than the one worn (message 32830 with a
/// ChangeItemTipMsg).
/// </summary>
public class ChangItemTips : MonoBehaviour
{
	/// <summary>
	/// The item to offer: its bag position and type id, and whether it is for the companion (isSJ)
	/// rather than the player.
	/// </summary>
	public class ChangeItemTipMsg
	{
		public int pos;
		public int typeID;
		public bool isSJ;
	}
}
