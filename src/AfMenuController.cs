using UnityEngine;

/// <summary>
/// A window's side menu: a click on an entry's button (MenuInfo.ShowSub) makes that entry the one
/// shown, selecting its button and unselecting the one before.
/// </summary>
public class AfMenuController : MonoBehaviour
{
	/// <summary>
	/// The entry shown now, and its button; null before the first click.
	/// </summary>
	public AfMenuItem mCurItem;

	public GameObject mCurButton;

	public void ClickHandler(AfMenuItem item, GameObject button)
	{
		if (mCurButton != null && mCurButton != button)
		{
			mCurButton.GetComponent<MenuInfo>().ButtonUnselect();
		}
		mCurItem = item;
		mCurButton = button;
		button.GetComponent<MenuInfo>().ButtonSelect(0);
	}
}
