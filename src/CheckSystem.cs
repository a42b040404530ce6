using UnityEngine;

/// <summary>
/// Holds the tip window of the check system. While TipsObj is shown, the chat panel waits before it
/// offers a better item (ChatMessage.ShowItemChangePanel).
/// </summary>
public class CheckSystem : MonoBehaviour
{
	public GameObject TipsObj;
}
