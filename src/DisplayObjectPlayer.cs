using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A player shown on the map: the name over its head among what it keeps.
/// </summary>
public class DisplayObjectPlayer : MonoBehaviour
{
	public string mName;
	/// <summary>
	/// The player's gender: 200 male, 201 female.
	/// </summary>
	public int mGender;
	/// <summary>
	/// The ghost's id, and the id it was made for (mParam, the key of its ghost in mMap.mGhosts).
	/// </summary>
	public uint mID;
	public uint mParam;
	/// <summary>
	/// The kind of object: 501 a player, 502 a monster or boss, 504 a companion.
	/// </summary>
	public int mObjectType;
	/// <summary>
	/// Whether a companion (504) belongs to a player and is shown with its own portrait.
	/// </summary>
	public bool mIsMars;
	public int mLevel;
	public int mGhostJob;
	public int mCurHp;
	public int mMaxHp;
	/// <summary>
	/// The object this one attacks (for the main player: the selected target), or null.
	/// </summary>
	public DisplayObjectPlayer AttackTarget;
	/// <summary>
	/// The experience gain floating over the player, as the last Add_Exp showed it.
	/// </summary>
	public string mExpTip;

	/// <summary>
	/// Shows an experience gain over the player, with its multiple when above one.
	/// </summary>
	public void Add_Exp(int exp, int multiple)
	{
		mExpTip = "+" + exp + (multiple > 1 ? " x" + multiple : "");
	}

	/// <summary>
	/// Floats an HP change over the object: a loss from the prefab MainCutText, a gain from AddHpText.
	/// </summary>
	public void ShowHpChange(int change)
	{
		if (change == 0)
		{
			return;
		}
		GameObject go = (GameObject)Instantiate(Resources.Load(change < 0 ? "GameController/Prefab/RisingText/MainCutText" : "GameController/Prefab/RisingText/AddHpText"), transform);
		RisingText text = go.GetComponent<RisingText>();
		text.Label.text = change < 0 ? change.ToString() : "+" + change;
		text.RisingTextType = change < 0 ? RisingText.LabelType.CutHp : RisingText.LabelType.AddHp;
		text.PlayAni();
	}

	/// <summary>
	/// Pops up a combat power change (prefab PowerAnimation) among the UI's anchors.
	/// </summary>
	public void ShowPowerChange(int oldAllce, int newAllce)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("GameController/Prefab/PowerAnimation"), Global.mRTAnchor.transform.parent);
		go.GetComponent<PowerAnimation>().Init(oldAllce, newAllce);
	}

	/// <summary>
	/// True for the hero's own object (DisplayMap.mTarget).
	/// </summary>
	public bool mIsMain;
	/// <summary>
	/// What the object is doing: 0 stands, 1 walks (Goto). Auto-fight does not attack in states 4
	/// and 5 and uses no potion in state 7.
	/// </summary>
	public int mState;
	/// <summary>
	/// Marks set by the fight: the target is poisoned (green), the hero has its magic shield up, the
	/// hero may not move.
	/// </summary>
	public bool mGreenColor;
	public bool mMofadun;
	public bool mIrremovable;
	/// <summary>
	/// The animation player: Direction is the facing, 0 to 7.
	/// </summary>
	public ObjectAnimPlayer mPlayer = new ObjectAnimPlayer();
	/// <summary>
	/// The clothing sprite, a child set in the prefab; its local position is the body's offset.
	/// </summary>
	public tk2dSprite Clothing_sprite;

	private int mCellX;
	private int mCellY;
	private int mGotoX;
	private int mGotoY;
	private float mStepTime;

	/// <summary>
	/// The cell the object stands on. A cell is 48 by 32 pixels; the object's local position is
	/// (mPixelPositionX, -mPixelPositionY), so setting a cell moves it.
	/// </summary>
	public int mLogicPositionX
	{
		get { return mCellX; }
		set { mCellX = value; Place(); }
	}

	public int mLogicPositionY
	{
		get { return mCellY; }
		set { mCellY = value; Place(); }
	}

	public int mPixelPositionX
	{
		get { return mCellX * 48; }
	}

	public int mPixelPositionY
	{
		get { return mCellY * 32; }
	}

	private void Place()
	{
		transform.localPosition = new Vector3(mPixelPositionX, -mPixelPositionY, transform.localPosition.z);
	}

	/// <summary>
	/// Walks to cell (x, y), one cell (straight or diagonal) each 0.25 s, then stands.
	/// </summary>
	public void Goto(int x, int y)
	{
		mGotoX = x;
		mGotoY = y;
		mStepTime = 0;
		mState = 1;
	}

	public void StopMove()
	{
		if (mState == 1)
		{
			mState = 0;
		}
	}

	private void Update()
	{
		if (mState != 1)
		{
			return;
		}
		mStepTime += Time.deltaTime;
		if (mStepTime < 0.25f)
		{
			return;
		}
		mStepTime = 0;
		mLogicPositionX += System.Math.Sign(mGotoX - mCellX);
		mLogicPositionY += System.Math.Sign(mGotoY - mCellY);
		if (mCellX == mGotoX && mCellY == mGotoY)
		{
			mState = 0;
		}
	}

	/// <summary>
	/// In an instance with no monster in sight: walks to the route's next point.
	/// </summary>
	public void FubenNavigateWithSpan()
	{
		HookController.fubenNavigate.movingToDes = true;
		Goto((int)HookController.fubenNavigate.desPos.x, (int)HookController.fubenNavigate.desPos.y);
	}

	/// <summary>
	/// The objects of the map's middle layer this one may attack: live monsters (502).
	/// </summary>
	private List<DisplayObjectPlayer> Targets()
	{
		List<DisplayObjectPlayer> list = new List<DisplayObjectPlayer>();
		foreach (DisplayObjectPlayer obj in DisplayMap.mLayerMid.mObjects.Values)
		{
			if (obj != null && obj != this && obj.mObjectType == 502 && obj.mCurHp > 0)
			{
				list.Add(obj);
			}
		}
		return list;
	}

	/// <summary>
	/// The squared pixel distance between two objects.
	/// </summary>
	private static int Dis2(DisplayObjectPlayer a, DisplayObjectPlayer b)
	{
		int dx = a.mPixelPositionX - b.mPixelPositionX;
		int dy = a.mPixelPositionY - b.mPixelPositionY;
		return dx * dx + dy * dy;
	}

	/// <summary>
	/// The targets within dis of center, center included; dis is a squared pixel distance (5000
	/// takes in the cells around center).
	/// </summary>
	public List<DisplayObjectPlayer> FindTargetsWithDis(int dis, DisplayObjectPlayer center)
	{
		List<DisplayObjectPlayer> list = new List<DisplayObjectPlayer>();
		if (center == null)
		{
			return list;
		}
		foreach (DisplayObjectPlayer obj in Targets())
		{
			if (Dis2(obj, center) <= dis)
			{
				list.Add(obj);
			}
		}
		return list;
	}

	public int FindTargetWithDis(int dis, DisplayObjectPlayer center)
	{
		return FindTargetsWithDis(dis, center).Count;
	}

	/// <summary>
	/// Whether target stands within dis of this object with no other target nearer.
	/// </summary>
	public bool IsNearest(int dis, DisplayObjectPlayer target)
	{
		if (target == null || Dis2(this, target) > dis)
		{
			return false;
		}
		foreach (DisplayObjectPlayer obj in Targets())
		{
			if (Dis2(this, obj) < Dis2(this, target))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Takes the nearest target (only one named DisplayMap.mLastFindTargetName when a name is set)
	/// as AttackTarget; DisplayMap.mStartAutoFight becomes auto, so auto-fight casts at it. False
	/// when there is none.
	/// </summary>
	public bool autoAttack(bool auto)
	{
		DisplayObjectPlayer best = null;
		foreach (DisplayObjectPlayer obj in Targets())
		{
			if (!string.IsNullOrEmpty(DisplayMap.mLastFindTargetName) && obj.mName != DisplayMap.mLastFindTargetName)
			{
				continue;
			}
			if (best == null || Dis2(this, obj) < Dis2(this, best))
			{
				best = obj;
			}
		}
		if (best == null)
		{
			return false;
		}
		AttackTarget = best;
		DisplayMap.mLastTarget = best.mParam;
		DisplayMap.mLastFindTargetID = best.mParam;
		DisplayMap.mStartAutoFight = auto;
		return true;
	}

	/// <summary>
	/// Casts skillID at AttackTarget (its cell and ghost id); flag goes with it (the buff skill the
	/// basic attack carries, 0 for none). Nothing happens without a target.
	/// </summary>
	public void attack(int skillID)
	{
		attack(skillID, 0);
	}

	public void attack(int skillID, int flag)
	{
		if (AttackTarget == null)
		{
			return;
		}
		Global.mInterClient.UseSkill(skillID, AttackTarget.mLogicPositionX, AttackTarget.mLogicPositionY, AttackTarget.mParam, flag);
	}

	/// <summary>
	/// A new effect sprite on the object, scaled by scale: its own child object.
	/// </summary>
	public tk2dSprite CloneEffect(float scale)
	{
		GameObject go = new GameObject("Effect");
		go.transform.parent = transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one * scale;
		return go.AddComponent<tk2dSprite>();
	}
}
