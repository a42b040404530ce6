using System.Collections.Generic;
using AFEngine;
using InterMsg;
using UnityEngine;

/// <summary>
/// The map scene's shared state: mTarget is the main player's display object, mGround the map's
/// ground. Joined to InterClient's messages (Join), it keeps them in step with the game: the ground
/// on map entry, a display object on mLayerMid for each ghost, the hero's floating numbers and the
/// skill effects.
/// </summary>
public static class DisplayMap
{
	public static DisplayObjectPlayer mTarget;
	/// <summary>
	/// Loads the frame animations shown on the map and in panels (titles "ch/" + id, ...).
	/// </summary>
	public static InterSource.AnimLoader mAnimLoader = new InterSource.AnimLoader();
	public static MapGround mGround;
	/// <summary>
	/// Whether the medal is shown over the player.
	/// </summary>
	public static bool mShowXunzhang;
	/// <summary>
	/// Whether the map is frozen (input and movement stopped) while a full-screen animation plays.
	/// </summary>
	public static bool mIsFreezing;
	/// <summary>
	/// The map's middle layer: the players, monsters and companions shown, found by ghost id.
	/// </summary>
	public static MapLayer mLayerMid = new MapLayer();
	/// <summary>
	/// The ghost id of the last attack target; 0 when there is none.
	/// </summary>
	public static uint mLastTarget;
	/// <summary>
	/// Whether auto-fight runs, and its state (0: idle).
	/// </summary>
	public static bool mStartAutoFight;
	public static int mAutoFightState;
	/// <summary>
	/// The UI camera's orthographic size; effect positions given in design units are scaled by it
	/// and Global.uiFactor.
	/// </summary>
	public static float UICameraSize = 1f;
	/// <summary>
	/// The id of the server (area) the player is on: the setting "area" the start logs in with.
	/// </summary>
	public static int mServerId
	{
		get { return (int)config.Settings["area"]; }
	}

	/// <summary>
	/// Shows the ghost's name over the display object.
	/// </summary>
	public static void SetGhostName(InterGhost ghost, DisplayObjectPlayer player)
	{
		player.mName = ghost.mName;
	}

	/// <summary>
	/// Auto-fight, run by HookController: mAutoFightState is an AutoFightState; mStartFindTarget asks
	/// for a new target search, mStartAutoFight is true while the hero fights the target it found.
	/// mOneSkill is the skill the player chose to repeat (0: the class's usual rotation), mOneAttack a
	/// single attack asked for by hand; mUseSkillNowFlag casts once without waiting for the tick.
	/// </summary>
	public static bool mStartFindTarget;
	public static bool mOneAttack;
	public static int mOneSkill;
	public static bool mUseSkillNowFlag;
	/// <summary>
	/// The cell the hook started from; mIsOutHookPoint is true while the hero walks back to it.
	/// </summary>
	public static UnityEngine.Vector2 mHookPoint;
	public static bool mIsOutHookPoint;
	/// <summary>
	/// The target sought: its name (empty: any monster) and ghost id (0: none).
	/// </summary>
	public static string mLastFindTargetName = string.Empty;
	public static uint mLastFindTargetID;
	/// <summary>
	/// Loot: mIsPickUpItem while the hero walks to the item mPickUpItemID.
	/// </summary>
	public static bool mIsPickUpItem;
	public static uint mPickUpItemID;
	/// <summary>
	/// True while the hero does something else (a map loads, a talk, a cut scene): no skill is cast.
	/// </summary>
	public static bool mIsStopDoingSth;
	/// <summary>
	/// True while the hero gathers (mining, herbs).
	/// </summary>
	public static bool mIsCollecting;
	/// <summary>
	/// The game camera's orthographic size for the map (0: none recorded).
	/// </summary>
	public static float GameCameraSize;
	/// <summary>
	/// mIsFlyTo: a fly request is on its way; the next map load ends it.
	/// </summary>
	public static bool mIsFlyTo;
	/// <summary>
	/// Travel to a place, maybe on another map (CrossAutoFindRoad): the goal map, cell and target
	/// name, whether to walk (false: fly) and whether to fight there; mIsCrossAuto while on the way.
	/// </summary>
	public static bool mIsCrossAuto;
	public static string mLastFindMap = string.Empty;
	public static int mLastFindMapX;
	public static int mLastFindMapY;
	public static bool mWalk;
	public static bool mFlyToFight;

	/// <summary>
	/// Goes to cell (x, y) of map mapId, then fights targetName there when flyToFight. On that map
	/// the hero walks there (within span cells); from another map it flies (or, with walk, asks the
	/// server for the way) and the next map load (CameraEffect.Over) calls this again. fromClick is
	/// true when the player asked for it, false on such a repeat; both go the same way.
	/// </summary>
	public static void CrossAutoFindRoad(string mapId, int x, int y, string targetName, bool walk, bool flyToFight, bool fromClick, int span)
	{
		mLastFindMap = mapId;
		mLastFindMapX = x;
		mLastFindMapY = y;
		mLastFindTargetName = targetName;
		mWalk = walk;
		mFlyToFight = flyToFight;
		if (Global.mInterClient.mMap.mMap_ID == mapId)
		{
			mIsCrossAuto = false;
			if (mTarget != null && (System.Math.Abs(mTarget.mLogicPositionX - x) > span || System.Math.Abs(mTarget.mLogicPositionY - y) > span))
			{
				mTarget.Goto(x, y);
			}
			if (flyToFight)
			{
				mFlyToFight = false;
				mAutoFightState = AutoFightState.AUTO_FIGHTING;
				mStartFindTarget = true;
			}
		}
		else
		{
			mIsCrossAuto = true;
			mIsFlyTo = true;
			Global.mInterClient.Fly(mapId, x, y, walk ? 0 : 1, targetName, span);
		}
	}

	/// <summary>
	/// Joins the map display to InterClient's messages; the start calls it once the game scene object
	/// (Global.mGameReceive) is made. Leave undoes it.
	/// </summary>
	public static void Join()
	{
		MsgDispatch.AddListener(MsgDefine.GATE_SMYMOVE, OnEnterMap);
		MsgDispatch.AddListener(MsgDefine.GATE_SMYINFO, OnMeet);
		MsgDispatch.AddListener((int)NetMessageDef.MSG_NOTIFYMAPMEET, OnMeet);
		MsgDispatch.AddListener(MsgDefine.GATE_SANOTHERMOVE, OnMove);
		MsgDispatch.AddListener(MsgDefine.GATE_SMERELY_MOVE, OnMove);
		MsgDispatch.AddListener(MsgDefine.GATE_SJUMP, OnMove);
		MsgDispatch.AddListener(MsgDefine.GATE_RES_SLEAP_MOVE, OnMove);
		MsgDispatch.AddListener(MsgDefine.GATE_SLEAVE, OnLeave);
		MsgDispatch.AddListener(16145, OnHp);
		MsgDispatch.AddListener(MsgDefine.GATE_SMYTOTALINFO, OnPower);
		MsgDispatch.AddListener(12882, OnSkillEffect);
	}

	public static void Leave()
	{
		MsgDispatch.RemoveListener(MsgDefine.GATE_SMYMOVE, OnEnterMap);
		MsgDispatch.RemoveListener(MsgDefine.GATE_SMYINFO, OnMeet);
		MsgDispatch.RemoveListener((int)NetMessageDef.MSG_NOTIFYMAPMEET, OnMeet);
		MsgDispatch.RemoveListener(MsgDefine.GATE_SANOTHERMOVE, OnMove);
		MsgDispatch.RemoveListener(MsgDefine.GATE_SMERELY_MOVE, OnMove);
		MsgDispatch.RemoveListener(MsgDefine.GATE_SJUMP, OnMove);
		MsgDispatch.RemoveListener(MsgDefine.GATE_RES_SLEAP_MOVE, OnMove);
		MsgDispatch.RemoveListener(MsgDefine.GATE_SLEAVE, OnLeave);
		MsgDispatch.RemoveListener(16145, OnHp);
		MsgDispatch.RemoveListener(MsgDefine.GATE_SMYTOTALINFO, OnPower);
		MsgDispatch.RemoveListener(12882, OnSkillEffect);
	}

	/// <summary>
	/// Map entry (GATE_SMYMOVE): a new ground, loading (initflag 1) until it is ready; 32849 shows the
	/// loading overlay, which the ground ends (32850). The hero stands on its new cell.
	/// </summary>
	private static void OnEnterMap(object param)
	{
		if (mGround != null)
		{
			Object.Destroy(mGround.gameObject);
		}
		mGround = new GameObject("Ground").AddComponent<MapGround>();
		mGround.transform.parent = Global.mGameReceive.transform;
		mGround.initflag = 1;
		MsgDispatch.SendMsg(32849, null);
		if (mTarget != null)
		{
			Show(Global.mInterClient.mMainCharacter);
		}
	}

	/// <summary>
	/// A ghost comes into sight (MSG_NOTIFYMAPMEET) or the hero's info comes (GATE_SMYINFO): its
	/// display object on mLayerMid, made when it has none; the hero's is mTarget.
	/// </summary>
	private static void OnMeet(object param)
	{
		DisplayObjectPlayer obj = Show((InterGhost)param);
		if (param is InterCharacter)
		{
			mTarget = obj;
			obj.mIsMain = true;
		}
	}

	/// <summary>
	/// A move message: the ghost's display object goes to the ghost's cell (InterClient has set it);
	/// a move without srcid is the hero's.
	/// </summary>
	private static void OnMove(object param)
	{
		Dictionary<object, object> move = (Dictionary<object, object>)param;
		object id = move.ContainsKey("srcid") ? move["srcid"] : Global.mInterClient.mMainCharacter.mID;
		InterGhost ghost;
		lock (Global.mInterClient.mMap.mGhosts)
		{
			Global.mInterClient.mMap.mGhosts.TryGetValue(id.ToString(), out ghost);
		}
		if (ghost != null && mLayerMid.find_object(ghost.mID) != null)
		{
			Show(ghost);
		}
	}

	private static void OnLeave(object param)
	{
		DisplayObjectPlayer obj = mLayerMid.find_object((uint)param);
		mLayerMid.mObjects.Remove((uint)param);
		if (obj != null)
		{
			Object.Destroy(obj.gameObject);
		}
	}

	/// <summary>
	/// 16145: the object's HP; the hero shows its HP change (hp_change) floating over it.
	/// </summary>
	private static void OnHp(object param)
	{
		Dictionary<object, object> hp = (Dictionary<object, object>)param;
		DisplayObjectPlayer obj = mLayerMid.find_object((uint)hp["id"]);
		if (obj != null)
		{
			obj.mCurHp = (int)hp["hp"];
		}
		if (hp.ContainsKey("hp_change") && mTarget != null)
		{
			mTarget.ShowHpChange((int)hp["hp_change"]);
		}
	}

	private static void OnPower(object param)
	{
		Dictionary<object, object> power = (Dictionary<object, object>)param;
		if (mTarget != null && (int)power["oldAllce"] != (int)power["newAllce"])
		{
			mTarget.ShowPowerChange((int)power["oldAllce"], (int)power["newAllce"]);
		}
	}

	/// <summary>
	/// 12882: a skill effect, resID's sprites, from the caster srcid: a hit on the target when
	/// paramID names an object on the map, else a burst on cell (paramX, paramY).
	/// </summary>
	private static void OnSkillEffect(object param)
	{
		Dictionary<object, object> msg = (Dictionary<object, object>)param;
		Eff eff = new Eff { ownerID = (uint)msg["srcid"], paramID = (uint)msg["paramID"], paramX = (int)msg["paramX"], paramY = (int)msg["paramY"], effectID = (int)msg["resID"] };
		if (mLayerMid.find_object(eff.paramID) != null)
		{
			DisplayEffectTarget target = new DisplayEffectTarget();
			target.Display_EffectTarget(eff, 2);
			DisplayEffectFactory.Play(target);
			return;
		}
		DisplayEffectPosition position = new DisplayEffectPosition();
		position.Display_EffectOwnerPosition(eff);
		position.mPosition.Draw(null, eff.paramX * 48, -eff.paramY * 32);
		DisplayEffectFactory.Play(position);
	}

	/// <summary>
	/// The ghost's display object, made under the game scene object when it has none, with the
	/// ghost's values: a companion (mIsMars) is 504, a player or the hero 501, any other ghost 502.
	/// </summary>
	private static DisplayObjectPlayer Show(InterGhost ghost)
	{
		DisplayObjectPlayer obj = mLayerMid.find_object(ghost.mID);
		if (obj == null)
		{
			obj = new GameObject("Ghost" + ghost.mID).AddComponent<DisplayObjectPlayer>();
			obj.transform.parent = Global.mGameReceive.transform;
			mLayerMid.mObjects[ghost.mID] = obj;
		}
		obj.mID = obj.mParam = ghost.mID;
		obj.mObjectType = ghost.mIsMars ? 504 : (ghost is InterCharacter || ghost.mType == MsgDefine.OBJECT_TYPE_USER) ? 501 : 502;
		obj.mIsMars = ghost.mIsMars;
		obj.mLevel = ghost.mLevel;
		obj.mGhostJob = ghost.mGhostJob;
		obj.mGender = ghost.mGhostGender;
		obj.mCurHp = ghost.mHp;
		obj.mMaxHp = ghost.mMaxHp;
		obj.mPlayer.Direction = ghost.mDir;
		obj.mLogicPositionX = ghost.mX;
		obj.mLogicPositionY = ghost.mY;
		SetGhostName(ghost, obj);
		return obj;
	}
}
