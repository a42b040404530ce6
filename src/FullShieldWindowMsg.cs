/// <summary>
/// What a full-screen window is opened with: its title, a parameter for the window, the sub-menu
/// to show first and the menu it belongs to.
/// </summary>
public class FullShieldWindowMsg
{
	public string title;
	public object param;
	public string submenu;
	public string menu;

	public FullShieldWindowMsg(string title, object param, string submenu = null, string menu = null)
	{
		this.title = title;
		this.param = param;
		this.submenu = submenu;
		this.menu = menu;
	}
}
