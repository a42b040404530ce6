using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens and closes the game's windows by name. A window is made once from its prefab
/// (Resources "UI/name"), then shown again on each Open, which hands the open message to its panels' Init.
/// </summary>
public class UIManager
{
	private static UIManager mInstance;
	private Dictionary<string, GameObject> mWindows = new Dictionary<string, GameObject>();

	public static UIManager GetInstance()
	{
		if (mInstance == null)
			mInstance = new UIManager();
		return mInstance;
	}

	public GameObject Open(string name, object msg = null)
	{
		GameObject window;
		if (!mWindows.TryGetValue(name, out window) || window == null)
		{
			window = (GameObject)Object.Instantiate(Resources.Load<GameObject>("UI/" + name));
			window.name = name;
			mWindows[name] = window;
		}
		window.SetActive(true);
		foreach (CustomBehavior panel in window.GetComponentsInChildren<CustomBehavior>(true))
			panel.Init(msg);
		return window;
	}

	/// <summary>
	/// Opens a window like Open, first closing the other windows when closeOthers is set, then
	/// puts it under parent (when given) and hands it to onOpened (when given).
	/// </summary>
	public GameObject OpenCommon(string name, object msg, System.Action<GameObject> onOpened, Transform parent, bool closeOthers)
	{
		if (closeOthers)
			CloseAllAfwindow();
		GameObject window = Open(name, msg);
		if (parent != null)
			window.transform.SetParent(parent, false);
		if (onOpened != null)
			onOpened(window);
		return window;
	}

	public void Close(string name)
	{
		GameObject window;
		if (mWindows.TryGetValue(name, out window) && window != null)
			window.SetActive(false);
	}

	public void CloseAllAfwindow()
	{
		foreach (GameObject window in mWindows.Values)
		{
			if (window != null)
				window.SetActive(false);
		}
	}
}
