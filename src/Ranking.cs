/// <summary>
/// The rankings' actions on a listed player.
/// </summary>
public static class Ranking
{
	/// <summary>
	/// Opens the inspect pages of the named player (they ask the server for its details).
	/// </summary>
	public static void CheckPlayer(string name)
	{
		OtherAttribute.lastCharacterName = name;
		UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("属性", name, null, "menu_csby_otherinfo"));
	}
}
