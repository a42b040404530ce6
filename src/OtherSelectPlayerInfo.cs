/*
 * Fills the player side of the target portrait. InitInfo sets name, level and job icon once and
 * then calls UpdateHpMp, which the status panel also calls each frame to redraw the HP and MP bars
 * and the head sprite.
 */
using AFEngine;
using UnityEngine;

public class OtherSelectPlayerInfo : MonoBehaviour
{
	public UISprite spriteHead;

	public UILabel labelName;

	public UILabel labelLevel;

	public UISprite spriteHp;

	public UISprite spriteMp;

	public UILabel labelCurrentHp;

	public UILabel labelMaxHp;

	public UILabel labelCurrentMp;

	public UILabel labelMaxMp;

	public UISprite JobSprite;

	public void InitInfo(DisplayObjectPlayer player, InterMsg.InterGhost interGhost)
	{
		// In isInDominateTheWorld mode the real level and name are replaced with fixed placeholder
		// text.
		if (Global.isInDominateTheWorld)
		{
			this.labelLevel.text = "?";
			this.labelName.text = "神秘人";
		}
		else
		{
			this.labelLevel.text = player.mLevel.ToString();
			this.labelName.text = Global.ChangeAreaNumber(interGhost.mName);
		}
		this.JobSprite.spriteName = Global.GetRoleJobSpriteName(player.mGhostJob);
		this.UpdateHpMp(player, interGhost);
	}

	public void UpdateHpMp(DisplayObjectPlayer player, InterMsg.InterGhost interGhost)
	{
		// HP comes from the display object and MP from the ghost. A zero max gives an empty bar
		// and a negative ratio is clamped to 0, e.g. mMp 30 of mMaxMp 120 fills 0.25.
		if (player.mMaxHp == 0)
		{
			this.spriteHp.fillAmount = 0f;
		}
		else
		{
			float num = (float)player.mCurHp / (float)player.mMaxHp;
			if (num < 0f)
			{
				num = 0f;
			}
			this.spriteHp.fillAmount = num;
		}
		this.labelCurrentHp.text = player.mCurHp.ToString();
		this.labelMaxHp.text = player.mMaxHp.ToString();
		int mMp = interGhost.mMp;
		int mMaxMp = interGhost.mMaxMp;
		if (mMaxMp == 0)
		{
			this.spriteMp.fillAmount = 0f;
		}
		else
		{
			float num2 = (float)mMp / (float)mMaxMp;
			if (num2 < 0f)
			{
				num2 = 0f;
			}
			this.spriteMp.fillAmount = num2;
		}
		this.labelCurrentMp.text = mMp.ToString();
		this.labelMaxMp.text = mMaxMp.ToString();
		this.SetHead(interGhost);
	}

	private void SetHead(InterMsg.InterGhost ig)
	{
		// Gender 200 and 201 pick the head dictionary, keyed by job. Any other value keeps the
		// previous sprite name but still resizes it.
		if (ig.mGhostGender == 200)
		{
			this.spriteHead.spriteName = Global.boyHeadDic[ig.mGhostJob];
		}
		else if (ig.mGhostGender == 201)
		{
			this.spriteHead.spriteName = Global.girlHeadDic[ig.mGhostJob];
		}
		this.spriteHead.MakePixelPerfect();
	}

	private void RefreshVIPStatus(InterMsg.InterGhost ig)
	{
		bool flag = ig.mVip > 0;
	}
}
