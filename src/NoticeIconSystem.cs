using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Red-point notices: a status per feature name (above 0 means there is something to see) and the
/// icons registered for that name, which are shown while the status is above 0.
/// </summary>
public class NoticeIconSystem
{
	/// <summary>
	/// The kinds of notice icon.
	/// </summary>
	public enum Type
	{
		SHENJIANG,
	}

	private Dictionary<string, int> mStatus = new Dictionary<string, int>();
	private Dictionary<string, List<GameObject>> mIcons = new Dictionary<string, List<GameObject>>();

	public void Register(string name, GameObject icon)
	{
		List<GameObject> icons;
		if (!mIcons.TryGetValue(name, out icons))
		{
			icons = new List<GameObject>();
			mIcons[name] = icons;
		}
		if (!icons.Contains(icon))
			icons.Add(icon);
		icon.SetActive(GetStatusByName(name) > 0);
	}

	/// <summary>
	/// Sets the status of a name, shows or hides its icons, and tells the menus
	/// (Msg.RECEIVE_REDPOINTTIP, with the name).
	/// </summary>
	public void SetStatus(int status, string name)
	{
		mStatus[name] = status;
		AFEngine.MsgDispatch.SendMsg(AFEngine.Msg.RECEIVE_REDPOINTTIP, name);
		List<GameObject> icons;
		if (mIcons.TryGetValue(name, out icons))
		{
			foreach (GameObject icon in icons)
			{
				if (icon != null)
					icon.SetActive(status > 0);
			}
		}
	}

	/// <summary>
	/// Turns the notice of a name of the given kind on (status 1) or off (status 0).
	/// </summary>
	public void SetStatus(int type, string name, bool show)
	{
		SetStatus(show ? 1 : 0, name);
	}

	/// <summary>
	/// 0 for a name never set.
	/// </summary>
	public int GetStatusByName(string name)
	{
		int status;
		mStatus.TryGetValue(name, out status);
		return status;
	}
}
