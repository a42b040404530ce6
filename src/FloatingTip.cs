using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A line of floating tips ("获得金币x100"...): the tips show on the label one after another, each for
/// showSeconds, coloured by kind (got = green, lost = red, kill gains = yellow, system = white).
/// </summary>
public class FloatingTip : MonoBehaviour
{
	public UILabel label;

	public float showSeconds = 1.5f;

	private Queue<MessageTip> mTips = new Queue<MessageTip>();

	private float mShownAt;

	private bool mShowing;

	/// <summary>
	/// Adds a tip; it shows when those before it have been shown.
	/// </summary>
	public void Show(MessageTip tip)
	{
		mTips.Enqueue(tip);
		if (!mShowing)
		{
			ShowNext();
		}
	}

	/// <summary>
	/// Drops the waiting tips and hides the one shown.
	/// </summary>
	public void Clear()
	{
		mTips.Clear();
		mShowing = false;
		label.text = string.Empty;
		label.gameObject.SetActive(false);
	}

	private void Update()
	{
		if (mShowing && Time.realtimeSinceStartup - mShownAt >= showSeconds)
		{
			ShowNext();
		}
	}

	private void ShowNext()
	{
		if (mTips.Count == 0)
		{
			Clear();
			return;
		}
		MessageTip tip = mTips.Dequeue();
		label.text = TypeColor(tip.mType) + tip.mMessage + "[-]";
		label.gameObject.SetActive(true);
		mShownAt = Time.realtimeSinceStartup;
		mShowing = true;
	}

	private static string TypeColor(MessageTip.MessageType type)
	{
		switch (type)
		{
		case MessageTip.MessageType.Get:
			return "[00ff00]";
		case MessageTip.MessageType.Lose:
			return "[ff0000]";
		case MessageTip.MessageType.KillGain:
			return "[ffde00]";
		}
		return "[ffffff]";
	}
}
