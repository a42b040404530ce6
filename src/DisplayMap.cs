using InterMsg;

/// <summary>
/// The map scene's shared state: mTarget is the main player's display object, mGround the map's
/// ground.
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
}
