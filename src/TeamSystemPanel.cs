using System.Collections.Generic;
using System.IO;
using AFEngine;
using UnityEngine;

/// <summary>
/// The team window. Its tabs show lists (TeamSystem_NomalMould); the list shown sets HideDel, which
/// switching to another tab calls to hide it. While shown, it hands the Group module's four answers
/// (16406) to its list's Show, each with its type.
/// </summary>
public class TeamSystemPanel : MonoBehaviour
{
	public delegate void voiddel();

	public voiddel HideDel;

	public TeamSystem_NomalMould NomalMould;

	/// <summary>
	/// Talk ids of the Group module's answers (window Protocol.MODULEID_GROUP), in the order of the
	/// list's types 1-4: nearby teams, nearby players, friends, guild members.
	/// </summary>
	public const int TALK_NEAR_GROUP = 1;
	public const int TALK_NEAR_PLAYER = 2;
	public const int TALK_MY_FRIEND = 3;
	public const int TALK_MY_GUILD = 4;

	private void OnEnable()
	{
		MsgDispatch.AddListener(Msg.COMMON_LUA_MSG, CommonLuaMsg);
	}

	private void OnDisable()
	{
		MsgDispatch.RemoveListener(Msg.COMMON_LUA_MSG, CommonLuaMsg);
	}

	private void CommonLuaMsg(object param)
	{
		Dictionary<object, object> m = (Dictionary<object, object>)param;
		int talkid = (int)m["talkid"];
		if ((int)m["windowid"] == (int)Protocol.MODULEID_GROUP && talkid >= TALK_NEAR_GROUP && talkid <= TALK_MY_GUILD)
			NomalMould.Show(this, talkid - TALK_NEAR_GROUP + 1, (Stream)m["msg"]);
	}
}
