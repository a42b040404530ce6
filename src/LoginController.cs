using System;
using UnityEngine;
using AFEngine;
using InterMsg;

/// <summary>
/// Starts the game: from the settings file it creates the network object (AFSocket and
/// InterClient), joins InterClient's messages to MsgDispatch, loads the title and gem definitions,
/// runs the patches and then connects. Then it logs in as the
/// handlers lead: on connect Authenticate, on GATE_SINFO ListCharacter, on GATE_CHARLIST EnterGame
/// with the first character or CreateCharacter when there is none, and once the game starts the
/// skills and the heartbeat (Ping) every few seconds. The features unlock from the Common module's
/// level-open reply and on each level up.
/// </summary>
public class LoginController : MonoBehaviour
{
	public int state = AutoConnectState.NONE;

	/// <summary>
	/// True when the JSON object holds the key.
	/// </summary>
	public static bool JsonDataContainsKey(JsonData data, string key)
	{
		return data != null && data.IsObject && ((System.Collections.IDictionary)data).Contains(key);
	}

	void Start()
	{
		JsonData settings = config.Settings;
		Global.serverIP = Global.GetBestIP();
		Global.serverPort = (int)settings["port"];
		Global.server = (string)settings["server"];
		Global.serverRes = config.serverRes;
		Global.ASSERT_PATH = config.ASSERT_PATH;
		Global.APP_Path = InterSource.StaticData.SavePath;

		Global.uiMsgReceive = new GameObject("UIRoot").AddComponent<UIMsgReceive>();
		UIMsgReceive.instance = Global.uiMsgReceive;
		new GameObject("SQCtrl").AddComponent<SQCtrl>();
		MakeGameScene();

		GameObject net = new GameObject("Network");
		AFSocket socket = net.AddComponent<AFSocket>();
		InterClient client = net.AddComponent<InterClient>();
		client.SetSocket(socket);
		client.fdispatchmsg = MsgDispatch.SendMsg;
		Global.mInterClient = client;

		MsgDispatch.AddListener(GameShare.eMsgType.MSG_STARTUP, OnStartup);
		MsgDispatch.AddListener(MsgDefine.GATE_SINFO, OnSessionInfo);
		MsgDispatch.AddListener(MsgDefine.GATE_CHARLIST, OnCharList);
		MsgDispatch.AddListener(MsgDefine.GATE_CMAKECHAR, OnCharMade);
		MsgDispatch.AddListener(MsgDefine.GATE_CGAMESTART, OnGameStart);
		MsgDispatch.AddListener(AFEngine.Msg.COMMON_LUA_MSG, OnCommonLua);
		MsgDispatch.AddListener(MsgDefine.GATE_SLVUP, OnLevelChange);
		MsgDispatch.AddListener(MsgDefine.GATE_RESULT_KO, OnLevelChange);

		TitleDef.LoadData(null);
		InterGemDef.LoadData(null);

		// The patches come first: event 36864 says they are done, then the client connects.
		MsgDispatch.AddListener(36864, OnPatched);
		new PatchLoader().Patch();
	}

	private void OnPatched(object param)
	{
		MsgDispatch.RemoveListener(36864, OnPatched);
		state = AutoConnectState.SELECTSERVER;
		Debug.Log("connecting to " + Global.serverIP + ":" + Global.serverPort);
		Global.mInterClient.socket.OnStartConnect_Click(Global.serverIP, Global.serverPort);
	}

	void OnDestroy()
	{
		MsgDispatch.RemoveListener(36864, OnPatched);
		MsgDispatch.RemoveListener(GameShare.eMsgType.MSG_STARTUP, OnStartup);
		MsgDispatch.RemoveListener(MsgDefine.GATE_SINFO, OnSessionInfo);
		MsgDispatch.RemoveListener(MsgDefine.GATE_CHARLIST, OnCharList);
		MsgDispatch.RemoveListener(MsgDefine.GATE_CMAKECHAR, OnCharMade);
		MsgDispatch.RemoveListener(MsgDefine.GATE_CGAMESTART, OnGameStart);
		MsgDispatch.RemoveListener(AFEngine.Msg.COMMON_LUA_MSG, OnCommonLua);
		MsgDispatch.RemoveListener(MsgDefine.GATE_SLVUP, OnLevelChange);
		MsgDispatch.RemoveListener(MsgDefine.GATE_RESULT_KO, OnLevelChange);
		DisplayMap.Leave();
	}

	/// <summary>
	/// The game scene object (Global.mGameReceive), parent of the map's display objects and skill
	/// effects, with the DisplayEffectFactory that runs them; the map display joins the messages.
	/// </summary>
	public static void MakeGameScene()
	{
		Global.mGameReceive = new GameObject("GameReceive");
		Global.mGameReceive.AddComponent<DisplayEffectFactory>();
		DisplayMap.Join();
	}

	private void OnStartup(object param)
	{
		if (!(param is int) || (int)param != GameShare.eMsgType.MSG_CONNECTED)
		{
			Debug.LogError("connect failed: " + Global.serverIP + ":" + Global.serverPort);
			return;
		}
		Debug.Log("connected, authenticating");
		Global.mInterClient.Authenticate(0, (string)config.Settings["session"], 0, 0);
	}

	private void OnSessionInfo(object session)
	{
		Debug.Log("session " + session + ", listing characters");
		state = AutoConnectState.SELECTCHAR;
		Global.mInterClient.ListCharacter((int)config.Settings["area"]);
	}

	private void OnCharList(object param)
	{
		if (Global.mInterClient.mCharList.Count == 0)
		{
			Debug.Log("no character, creating one");
			state = AutoConnectState.CREATECHAR;
			Global.mInterClient.CreateCharacter((string)config.Settings["session"], 0, Sex.NAN, (int)config.Settings["area"], string.Empty);
			return;
		}
		InterChar first = Global.mInterClient.mCharList[0];
		Debug.Log("entering the game as " + first.mName);
		Global.mInterClient.EnterGame(first.mRoleID, first.mName);
	}

	private void OnCharMade(object param)
	{
		Global.mInterClient.ListCharacter((int)config.Settings["area"]);
	}

	private void OnGameStart(object param)
	{
		Debug.Log("game started");
		state = AutoConnectState.ENTERGAME;
		SkillParam.Init();
		Global.LoginTime = DateTime.Now.Ticks;
		float beat = (int)config.Settings["heartbeat"];
		InvokeRepeating("Heartbeat", beat, beat);
	}

	/// <summary>
	/// The unlock rules of all features come from the Common module after login.
	/// </summary>
	public static void OnCommonLua(object param)
	{
		System.Collections.Generic.Dictionary<object, object> reply = (System.Collections.Generic.Dictionary<object, object>)param;
		if ((int)reply["windowid"] == (int)Protocol.MODULEID_GENERALACTIVITY && (int)reply["talkid"] == CommonLuaMsgID.OPT_Server_Send_Level_Open)
			FunctionManager.Instance.Init(reply["msg"]);
	}

	/// <summary>
	/// A level up or a reborn opens the functions of the new level.
	/// </summary>
	public static void OnLevelChange(object param)
	{
		FunctionManager.Instance.OnLevelChange();
	}

	private void Heartbeat()
	{
		Global.mInterClient.Ping(this, null);
	}
}
