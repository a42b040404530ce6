using AFEngine;
using UnityEngine;

/// <summary>
/// A skill icon: LoadSKillIcon loads the icon of a skill (data/s/skill&lt;id&gt;.jpg) into skillIcon;
/// Loading shows until it is in.
/// </summary>
public class SkillSettingItem : MonoBehaviour
{
	public UITexture skillIcon;
	public GameObject Loading;

	private int mSkillID;

	public void LoadSKillIcon(int skillID)
	{
		mSkillID = skillID;
		Loading.SetActive(true);
		Global.netload.LoadData("data/s/skill" + skillID + ".jpg", new LoadCallback(OnIcon), skillID);
	}

	private void OnIcon(object retValue, object param)
	{
		// An answer for an icon asked for before the last one is dropped.
		if ((int)param != mSkillID)
		{
			return;
		}
		Loading.SetActive(false);
		byte[] bytes = retValue as byte[];
		if (bytes != null)
		{
			skillIcon.mainTexture = Global.byte2texture(bytes);
		}
	}
}
