using System.Collections.Generic;
using InterMsg;
using UnityEngine;

/// <summary>
/// The options shown with another player: its name and level, and private chat with it.
/// </summary>
public class OtherCharacterOption : MonoBehaviour
{
	public UILabel labelName;

	public UILabel labelLevel;

	/// <summary>
	/// Opens the chat window on private chat with the named player.
	/// </summary>
	public static void Whisper(string name)
	{
		Dictionary<string, string> chatParam = new Dictionary<string, string>();
		chatParam["way"] = "私聊";
		chatParam["name"] = name;
		UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("聊天", null, chatParam));
	}

	public void SetData(InterGhost player)
	{
		labelName.text = Global.ChangeAreaNumber(player.mName);
		labelLevel.text = player.mLevel.ToString();
	}
}
