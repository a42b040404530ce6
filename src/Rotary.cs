using UnityEngine;

/// <summary>
/// The rotary of the main screen, with the shortcut slots 0 to 10 of skills and items (slot 10
/// takes items only).
/// </summary>
public class Rotary : MonoBehaviour
{
	public const int ShortcutSkill = 32807;
	public const int ShortcutItem = 32805;

	/// <summary>
	/// Puts into slot pos the skill targetid (flag 1) or the item of type targetid from bag slot
	/// itempos (another flag): the server keeps the slots.
	/// </summary>
	public void SetKuaijiejian(int targetid, int pos, int flag, int itempos)
	{
		Global.mInterClient.SetShortcut(pos, flag == 1 ? ShortcutSkill : ShortcutItem, targetid, itempos);
	}
}
