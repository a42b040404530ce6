/*
 * Loads a bitmap font from an asset bundle when Global.mFont14 is still null, publishes it
 * globally and broadcasts message 32886. It then fills the bitmapFont of this object's and its
 * descendants' UILabels that have none. That fill repeats every 0.4 s after a 0.2 s wait, until
 * OnDestroy cancels it.
 */
using System;
using System.Collections.Generic;
using AFEngine;
using UnityEngine;

public class AFFontSet : MonoBehaviour
{
	private UIFont fontForRecover;

	private List<UILabel> needFontList;

	private void Start()
	{
		if (Global.mFont14 == null)
		{
			this.DownLoadTTF();
		}
	}

	private void OnDestroy()
	{
		base.CancelInvoke("FindFont");
	}

	private void DownLoadTTF()
	{
		string url = "http://res.cdn.example/game/v1/Font/chinesefont/a750-14.assetbundle";
		// TTFLoadDown is the callback; each null or wrong-type check in it abandons the load
		// without any further action.
		Global.netload.LoadResource(url, new LoadCallback(this.TTFLoadDown), null, true);
	}

	private void TTFLoadDown(object retValue, object param)
	{
		if (retValue == null)
		{
			return;
		}
		UnityEngine.Object @object = retValue as UnityEngine.Object;
		if (@object == null)
		{
			return;
		}
		GameObject gameObject = @object as GameObject;
		if (gameObject == null)
		{
			return;
		}
		UIFont component = gameObject.GetComponent<UIFont>();
		if (component == null)
		{
			return;
		}
		Global.mFont14 = component;
		this.fontForRecover = Global.mFont14;
		// needFontList is created only here, so FindFont depends on a successful load having run
		// first.
		this.needFontList = new List<UILabel>();
		base.InvokeRepeating("FindFont", 0.2f, 0.4f);
		MsgDispatch.SendMsg(32886, null, true);
	}

	public void FindFont()
	{
		this.needFontList.Clear();
		UILabel component = base.GetComponent<UILabel>();
		// Passing true includes inactive child labels, so labels enabled later already have a
		// font.
		base.GetComponentsInChildren<UILabel>(true, this.needFontList);
		if (component != null)
		{
			this.needFontList.Add(component);
		}
		this.SetFont(this.needFontList);
	}

	public void SetFont(List<UILabel> labs)
	{
		for (int i = 0; i < labs.Count; i++)
		{
			// Only labels with no bitmap font are changed, so labels already given a font keep it.
			if (labs[i].bitmapFont == null)
			{
				labs[i].bitmapFont = this.fontForRecover;
			}
		}
	}
}
