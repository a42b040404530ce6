using UnityEngine;

/// <summary>
/// One line of the chat panel: the label with the message, placed by the panel from the bottom up.
/// A click on the line plays its voice message, or opens its first link ([url=...]) through the
/// panel that made it.
/// </summary>
public class ChatText : MonoBehaviour
{
	public UILabel label;

	private ChatEventHandler mHandler;

	private bool mClickable;

	private float mLineSpacing;

	private bool mIsVoice;

	private string mVoiceID;

	/// <summary>
	/// Shows text (of the given chat channel) at fontSize, wrapped to width, lines lineSpacing apart.
	/// A voice message shows its length in seconds after the text.
	/// </summary>
	public void init(ChatEventHandler handler, int fontSize, int width, int chatType, string text, bool clickable, float lineSpacing, bool isVoice, string voiceID, int voiceTime)
	{
		mHandler = handler;
		mClickable = clickable;
		mLineSpacing = lineSpacing;
		mIsVoice = isVoice;
		mVoiceID = voiceID;
		label.fontSize = fontSize;
		label.width = width;
		label.text = isVoice ? text + " " + voiceTime + "\"" : text;
		label.height = (int)RealHeight(0);
	}

	/// <summary>
	/// The height of the wrapped text plus padding.
	/// </summary>
	public float RealHeight(int padding)
	{
		int charsPerLine = Mathf.Max(1, label.width / Mathf.Max(1, label.fontSize));
		int lines = 0;
		foreach (string line in NGUIText.StripSymbols(label.text).Split('\n'))
		{
			lines += Mathf.Max(1, Mathf.CeilToInt((float)line.Length / charsPerLine));
		}
		return lines * label.fontSize + (lines - 1) * mLineSpacing + padding;
	}

	/// <summary>
	/// Puts the line at x, y of the panel, height high (the newest line).
	/// </summary>
	public void LittleAttachPanel(float x, float y, float height)
	{
		transform.localPosition = new Vector3(x, y, 0f);
		label.height = (int)height;
	}

	/// <summary>
	/// Puts the line on top of the line below it, offset higher.
	/// </summary>
	public void LittleAttachTop(ChatText below, float offset)
	{
		Vector3 p = below.transform.localPosition;
		transform.localPosition = new Vector3(p.x, p.y + below.label.height + offset, p.z);
	}

	private void OnClick()
	{
		if (mHandler == null || !mClickable)
		{
			return;
		}
		if (mIsVoice)
		{
			mHandler.PlayVoice(mVoiceID);
			return;
		}
		int start = label.text.IndexOf("[url=");
		if (start < 0)
		{
			return;
		}
		start += 5;
		int end = label.text.IndexOf(']', start);
		if (end > start)
		{
			mHandler.HadleLink(label.text.Substring(start, end - start), this);
		}
	}
}
