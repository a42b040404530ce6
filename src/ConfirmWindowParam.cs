/// <summary>
/// What a confirm window shows and whom it answers: the texts of the window and its buttons, and
/// clickbutton, called with true for enter and false for close. With needSelelctTipControl the window
/// offers a "don't ask again" tick, kept under selectKey.
/// </summary>
public class ConfirmWindowParam
{
	public string windowTitle;
	public string text;
	public string enterTitle;
	public string closeTitle;
	public ConfirmWindow.OKorCancle clickbutton;
	public bool needSelelctTipControl;
	public string selectKey;
}
