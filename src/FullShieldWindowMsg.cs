using System.Collections.Generic;

/// <summary>
/// What a full-screen window is opened with: its title, a parameter for the window, the sub-menu
/// to show first and the menu it belongs to, or named values for the window to start with (such
/// as the chat window's "way" and "name").
/// </summary>
public class FullShieldWindowMsg
{
	public string title;
	public object param;
	public string submenu;
	public string menu;
	public Dictionary<string, string> subparam;

	/// <summary>
	/// sub is the sub-menu's name (a string) or the named values (a Dictionary&lt;string, string&gt;).
	/// One constructor takes both, so that callers passing null for it are not ambiguous.
	/// </summary>
	public FullShieldWindowMsg(string title, object param = null, object sub = null, string menu = null)
	{
		this.title = title;
		this.param = param;
		this.submenu = sub as string;
		this.subparam = sub as Dictionary<string, string>;
		this.menu = menu;
	}
}
