using UnityEngine;

/// <summary>
/// The action menu of a row in the team window's lists: up to five buttons, each a label whose
/// text is the action; a click hands the text to the list as the submenu of its Requestor.
/// </summary>
public class TeamSystem_MenuPanel : MonoBehaviour
{
	public UILabel[] buttons;

	private CustomBehavior mOwner;

	/// <summary>
	/// Shows the menu for owner with the given button texts; an empty text hides its button.
	/// </summary>
	public void Show(CustomBehavior owner, string first, string second, string third, string fourth, string fifth)
	{
		mOwner = owner;
		string[] texts = new string[] { first, second, third, fourth, fifth };
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i].text = texts[i];
			buttons[i].gameObject.SetActive(!string.IsNullOrEmpty(texts[i]));
			UIEventListener.Get(buttons[i].gameObject).onClick = OnButton;
		}
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	private void OnButton(GameObject go)
	{
		mOwner.Requestor(new FullShieldWindowMsg(string.Empty, null, go.GetComponent<UILabel>().text));
	}
}
