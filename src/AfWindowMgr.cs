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

	/// <summary>
	/// The panel the window shows now, and the index it was given; ChangeCurWindowPanel puts a panel
	/// opened over the window (such as the quick buy) in that place and shows it.
	/// </summary>
	public GameObject curPanel;
	public int curPanelIndex;

	public void ChangeCurWindowPanel(GameObject panel, int index)
	{
		curPanel = panel;
		curPanelIndex = index;
		panel.SetActive(true);
	}

	public Transform GetCloseTransform()
	{
		return closeButton;
	}

	/// <summary>
	/// The window id of each activity menu the server may enable (its enabled ids are
	/// InterClient.mEnable_Window["windownid"]).
	/// </summary>
	public static System.Collections.Generic.Dictionary<string, int> ActivityMenuWindowID = new System.Collections.Generic.Dictionary<string, int>
	{
		{ "终极技能", 10061 },
	};

	/// <summary>
	/// Whether the activity menu name is enabled: its window id is in windowidList.
	/// </summary>
	public static bool CheckActivityMenuValid(string name, System.Collections.Generic.List<int> windowidList)
	{
		int id;
		return windowidList != null && ActivityMenuWindowID.TryGetValue(name, out id) && windowidList.Contains(id);
	}
}
