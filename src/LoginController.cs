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
/// level-open reply and on each level up; its fly-map reply opens the teleport menu (TransferController,
/// in the window "afmenu" that it closes).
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
		new GameObject("FunctionVersion").AddComponent<FunctionVersion>();
		MakeGameScene();

		GameObject net = new GameObject("Network");
		AFSocket socket = net.AddComponent<AFSocket>();
		InterClient client = net.AddComponent<InterClient>();
		client.SetSocket(socket);
		client.fdispatchmsg = MsgDispatch.SendMsg;
		Global.mInterClient = client;

		MsgDispatch.AddListener(GameShare.eMsgType.MSG_STARTUP, OnStartup);
		MsgDispatch.AddListener(MsgDefine.GATE_CKEY, OnKey);
		MsgDispatch.AddListener(MsgDefine.GATE_SINFO, OnSessionInfo);
		MsgDispatch.AddListener(MsgDefine.GATE_CHARLIST, OnCharList);
		MsgDispatch.AddListener(MsgDefine.GATE_CMAKECHAR, OnCharMade);
		MsgDispatch.AddListener(MsgDefine.GATE_CGAMESTART, OnGameStart);
		MsgDispatch.AddListener(AFEngine.Msg.COMMON_LUA_MSG, OnCommonLua);
		MsgDispatch.AddListener(MsgDefine.GATE_SLVUP, OnLevelChange);
		MsgDispatch.AddListener(MsgDefine.GATE_RESULT_KO, OnLevelChange);
		MsgDispatch.AddListener((int)NetMessageDef.MSG_INTERCLIENT, OnLost);
		MsgDispatch.AddListener(16209, OnLost);
		MsgDispatch.AddListener(MsgDefine.GATE_RECONNFAIL, OnLost);
		MsgDispatch.AddListener(EventMgr.FuncOpen, OnFuncOpen);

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
		MsgDispatch.RemoveListener(MsgDefine.GATE_CKEY, OnKey);
		MsgDispatch.RemoveListener(MsgDefine.GATE_SINFO, OnSessionInfo);
		MsgDispatch.RemoveListener(MsgDefine.GATE_CHARLIST, OnCharList);
		MsgDispatch.RemoveListener(MsgDefine.GATE_CMAKECHAR, OnCharMade);
		MsgDispatch.RemoveListener(MsgDefine.GATE_CGAMESTART, OnGameStart);
		MsgDispatch.RemoveListener(AFEngine.Msg.COMMON_LUA_MSG, OnCommonLua);
		MsgDispatch.RemoveListener(MsgDefine.GATE_SLVUP, OnLevelChange);
		MsgDispatch.RemoveListener(MsgDefine.GATE_RESULT_KO, OnLevelChange);
		MsgDispatch.RemoveListener((int)NetMessageDef.MSG_INTERCLIENT, OnLost);
		MsgDispatch.RemoveListener(16209, OnLost);
		MsgDispatch.RemoveListener(MsgDefine.GATE_RECONNFAIL, OnLost);
		MsgDispatch.RemoveListener(EventMgr.FuncOpen, OnFuncOpen);
		DisplayMap.Leave();
	}

	/// <summary>
	/// The game scene object (Global.mGameReceive), parent of the map's display objects and skill
	/// effects, with the DisplayEffectFactory that runs them; the map display joins the messages.
	/// </summary>
	private static void MakeGameScene()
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

	/// <summary>
	/// GATE_CKEY: 0 accepts the login; any other code refuses it.
	/// </summary>
	private void OnKey(object param)
	{
		if ((int)param != 0)
			Stop("login refused: " + param);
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
			Global.mInterClient.CreateCharacter((string)config.Settings["name"], (int)config.Settings["job"], (int)config.Settings["sex"], (int)config.Settings["area"], string.Empty);
			return;
		}
		InterChar first = Global.mInterClient.mCharList[0];
		Debug.Log("entering the game as " + first.mName);
		Global.mInterClient.EnterGame(first.mRoleID, first.mName);
	}

	private void OnCharMade(object param)
	{
		System.Collections.Generic.Dictionary<string, object> reply = (System.Collections.Generic.Dictionary<string, object>)param;
		if ((int)reply["result"] != 0)
		{
			Stop("character name refused: " + reply["resname"]);
			return;
		}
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
		FunctionVersion.RequestNetVersion();
	}

	/// <summary>
	/// The unlock rules of all features come from the Common module after login.
	/// </summary>
	public static void OnCommonLua(object param)
	{
		System.Collections.Generic.Dictionary<object, object> reply = (System.Collections.Generic.Dictionary<object, object>)param;
		if ((int)reply["windowid"] == (int)Protocol.MODULEID_GENERALACTIVITY && (int)reply["talkid"] == CommonLuaMsgID.OPT_Server_Send_Level_Open)
			FunctionManager.Instance.Init(reply["msg"]);
		if ((int)reply["windowid"] == (int)Protocol.MODULEID_GENERALACTIVITY && (int)reply["talkid"] == CommonLuaMsgID.OPT_Server_Send_Fly_Map_Info)
			UIManager.GetInstance().Open("afmenu", reply["msg"]);
	}

	/// <summary>
	/// A level up or a reborn opens the functions of the new level.
	/// </summary>
	public static void OnLevelChange(object param)
	{
		FunctionManager.Instance.OnLevelChange();
	}

	/// <summary>
	/// The session is lost: the connection broke or its watchdog ran out (MSG_INTERCLIENT), the
	/// server closed it (16209) or refused the reconnection (GATE_RECONNFAIL).
	/// </summary>
	private void OnLost(object param)
	{
		Stop("session lost: " + param);
	}

	/// <summary>
	/// Ends the start: the reason goes to the log and the heartbeat stops.
	/// </summary>
	private void Stop(string reason)
	{
		Debug.LogError(reason);
		CancelInvoke("Heartbeat");
	}

	/// <summary>
	/// A function just unlocked plays its open animation, for the functions the panel animates.
	/// </summary>
	private static void OnFuncOpen(object param)
	{
		string name = ((FunctionManager.Fun)param).name;
		if (name == "神将" || name == "翅膀" || name == "神器" || name == "坐骑")
			UIManager.GetInstance().Open("functionopenanimpanel", new OpenAnimParam(name, null));
	}

	private void Heartbeat()
	{
		Global.mInterClient.Ping(this, null);
	}
}
