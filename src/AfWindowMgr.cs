using UnityEngine;

/// <summary>
/// The full-screen window ("afmenu"): its menu buttons, each captioned with the name of the page it
/// opens, are the children of menuRoot; closeButton closes the window. Instance is the window shown.
/// </summary>
public class AfWindowMgr : MonoBehaviour
{
	public static AfWindowMgr Instance;

	public Transform menuRoot;

	public Transform closeButton;

	private void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// The menu button captioned name, or null.
	/// </summary>
	public Transform GetBtnTranform(string name)
	{
		if (menuRoot == null)
		{
			return null;
		}
		for (int i = 0; i < menuRoot.childCount; i++)
		{
			Transform button = menuRoot.GetChild(i);
			UILabel caption = button.GetComponentInChildren<UILabel>();
			if (caption != null && caption.text == name)
			{
				return button;
			}
		}
		return null;
	}

	public Transform GetCloseTransform()
	{
		return closeButton;
	}
}
