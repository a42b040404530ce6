using UnityEngine;

/// <summary>
/// The panel that shows an item linked in the chat. The chat panel reads the two flags on each mouse
/// event: isClickPanel = the last click fell on the panel itself (so it stays open), isClosePanel =
/// its close button was pressed.
/// </summary>
public class ShowPanel : MonoBehaviour
{
	public bool isClickPanel;
	public bool isClosePanel;

	private void OnClick()
	{
		isClickPanel = true;
	}

	/// <summary>
	/// The close button's click (sent by its UIButtonMessage).
	/// </summary>
	private void CloseClick()
	{
		isClosePanel = true;
	}
}
