using UnityEngine;

/// <summary>
/// The confirm window panel (the window "confirmwindow", opened on event 32879 with a
/// ConfirmWindowParam). It shows the param's window title, text and button titles; a title the
/// param leaves null keeps the prefab's. OKorCancle is how it answers: true for enter, false for
/// close; either button closes the window first.
/// </summary>
public class ConfirmWindow : CustomBehavior
{
	public delegate void OKorCancle(bool ok);

	public UILabel windowTitle;
	public UILabel text;
	public UILabel enterTitle;
	public UILabel closeTitle;
	private string[] mPrefabTitles;
	private OKorCancle mClickButton;

	public override void Init(object param)
	{
		ConfirmWindowParam p = (ConfirmWindowParam)param;
		if (mPrefabTitles == null)
			mPrefabTitles = new string[] { windowTitle.text, enterTitle.text, closeTitle.text };
		windowTitle.text = p.windowTitle ?? mPrefabTitles[0];
		text.text = p.text;
		enterTitle.text = p.enterTitle ?? mPrefabTitles[1];
		closeTitle.text = p.closeTitle ?? mPrefabTitles[2];
		mClickButton = p.clickbutton;
	}

	/// <summary>
	/// The enter button's handler.
	/// </summary>
	public void OnEnter()
	{
		Answer(true);
	}

	/// <summary>
	/// The close button's handler.
	/// </summary>
	public void OnClose()
	{
		Answer(false);
	}

	private void Answer(bool ok)
	{
		UIManager.GetInstance().Close("confirmwindow");
		if (mClickButton != null)
			mClickButton(ok);
	}
}
