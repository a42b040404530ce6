using UnityEngine;

/// <summary>
/// One skill of the skill screen's list (Skill): its name, level and icon, a mark while it casts by
/// itself (SkillParam.skillAutoPlay 1) and a light while selected. A click shows it in the screen.
/// </summary>
public class skillItem : MonoBehaviour
{
	public UILabel nameLabel;
	public UILabel levelLabel;
	public SkillSettingItem icon;
	public GameObject autoMark;
	public GameObject selectLight;

	[HideInInspector] public Skill skill;
	[HideInInspector] public SkillDetail mSkillDetail;

	public void Init(SkillDetail detail)
	{
		mSkillDetail = detail;
		nameLabel.text = detail.mSkillName;
		levelLabel.text = detail.mIsActive ? "Lv." + detail.mSkillLevel : "未学习";
		icon.LoadSKillIcon(detail.mSkillID);
		selectLight.SetActive(false);
		SetSkillAutoType();
	}

	public void SetDragView(UIScrollView view)
	{
		UIDragScrollView drag = GetComponent<UIDragScrollView>();
		if (drag == null)
		{
			drag = gameObject.AddComponent<UIDragScrollView>();
		}
		drag.scrollView = view;
	}

	public void SetSkillAutoType()
	{
		int auto;
		autoMark.SetActive(SkillParam.skillAutoPlay.TryGetValue(mSkillDetail.mSkillID, out auto) && auto == 1);
	}

	public void OnClick()
	{
		skill.ClickSkill(transform, mSkillDetail, icon.skillIcon);
	}
}
