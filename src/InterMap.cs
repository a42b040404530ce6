using System;
using System.Collections.Generic;
using InterMsg;

/// <summary>
/// The map the main character is on, with the ghosts seen on it and its mini-map data.
/// </summary>
public class InterMap
{
	public string mMap_ID = "";
	public string mLastMap_ID = "";
	public string mName = "";
	public string mMapFile = "";
	public int mMiniMapID;
	public int mMaskType;
	public int mWeather;
	public bool mRunMonster;
	public bool mRunPlayer;

	public int mOptionPKProhibit;
	public int mOptionPKAllow;
	public int mOptionAutoAlive;
	public int mNotmount;
	public List<int> mNoitems = new List<int>();

	public Dictionary<string, InterGhost> mGhosts = new Dictionary<string, InterGhost>();         // keyed by id.ToString()
	public Dictionary<string, InterGhost> mRemoveGhosts = new Dictionary<string, InterGhost>();
	public Dictionary<object, InterGhost> mMiniGhosts = new Dictionary<object, InterGhost>();     // keyed by the uint id
	public Dictionary<int, int> mMainSJId = new Dictionary<int, int>();

	public List<object> mConn = new List<object>();
	public List<InterMapSafeArea> mSafeArea = new List<InterMapSafeArea>();
	public List<InterMapMiniNpc> mMiniNpc = new List<InterMapMiniNpc>();
	public List<InterMapMiniMonster> mMiniMonster = new List<InterMapMiniMonster>();

	/// <summary>
	/// True when (x, y) lies within mSize cells of the centre of a safe area of this map.
	/// </summary>
	public bool IsInSafeArea(int x, int y)
	{
		lock (mSafeArea)
		{
			foreach (InterMapSafeArea sa in mSafeArea)
			{
				if (Math.Abs(x - sa.mX) <= sa.mSize && Math.Abs(y - sa.mY) <= sa.mSize)
				{
					return true;
				}
			}
		}
		return false;
	}
}
