using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The horn bar: horn messages show on it one after another, each for showSeconds, with vipMark
/// shown for a VIP sender; the bar hides when none is left.
/// </summary>
public class Trumpet : MonoBehaviour
{
	private class HornMessage
	{
		public string text;
		public bool isVip;
	}

	public UILabel label;

	public GameObject vipMark;

	public float showSeconds = 5f;

	private Queue<HornMessage> mMessages = new Queue<HornMessage>();

	private float mShownAt;

	private bool mShowing;

	/// <summary>
	/// Adds a horn message: sender is the coloured "[name]：" part, msg the text.
	/// </summary>
	public void AddMessage(string sender, string msg, bool isVip)
	{
		HornMessage horn = new HornMessage();
		horn.text = sender + msg;
		horn.isVip = isVip;
		mMessages.Enqueue(horn);
		if (!mShowing)
		{
			ShowNext();
		}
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
		if (mMessages.Count == 0)
		{
			mShowing = false;
			gameObject.SetActive(false);
			return;
		}
		HornMessage horn = mMessages.Dequeue();
		label.text = horn.text;
		if (vipMark != null)
		{
			vipMark.SetActive(horn.isVip);
		}
		gameObject.SetActive(true);
		mShownAt = Time.realtimeSinceStartup;
		mShowing = true;
	}
}
