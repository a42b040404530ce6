/*
 * Tests the function-unlock rules kept by FunctionManager, the menu buttons that reflect them, and
 * the power-list panel that opens windows by name. StartGame starts a TestNet loopback, empties
 * FunctionManager and sets the character's level. Rules arrive as a Lua message or through
 * AddFunction, and level changes arrive as gate messages or through OnLevelChange. Windows opened
 * through UIManager are stood in for by prefabs from Resources that carry the expected panel or a
 * WindowProbe. Listeners added to the static MsgDispatch are removed at the end so they do not
 * outlive a test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AFEngine;
using Assets.CummonScript.Unity;
using InterMsg;
using UnityEngine;
using Xunit;

public class FunctionMenuTests
{
	// Stands for the panel of a window opened through UIManager: keeps what the window was opened with.
	class WindowProbe : CustomBehavior
	{
		public object opened;

		public override void Init(object param)
		{
			// Records the parameter the window was opened with, for the test to read back.
			opened = param;
		}
	}

	/// <summary>
	/// Unlike the companion tests' helper, this one always needs a parent and always adds a new
	/// component.
	/// </summary>
	static T W<T>(string name, GameObject parent) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Every rule built here has nLevelType 1; trailer defaults to 0.
	/// </summary>
	static Common.sLevelOpenInfo Rule(string name, int open, int trailer = 0)
	{
		return new Common.sLevelOpenInfo { strName = name, nOpenLevel = open, nTrailer = trailer, nLevelType = 1 };
	}

	// The game as the start leaves it (its UI root, companion controller and unlock handlers), no unlock rules yet.
	static TestNet StartGame(int level)
	{
		TestNet net = TestNet.Start(true);
		// FunctionManager is a shared instance, so rules left by an earlier test are cleared
		// first.
		FunctionManager.Instance.Clear();
		net.client.mMainCharacter.mLevel = level;
		net.client.mMainCharacter.mRebornLevel = 0;
		return net;
	}

	static MenuInfo Menu(AfMenuController controller, string name)
	{
		GameObject go = new GameObject("Menu");
		// The menu button is 144 wide, which the red point's position below is placed against.
		go.AddComponent<UISprite>().width = 144;
		MenuInfo menu = go.AddComponent<MenuInfo>();
		menu.nameLabel = W<UILabel>("Name", go);
		menu.sprite = go.GetComponent<UISprite>();
		menu.pullDown = new GameObject("PullDown");
		menu.tipCount = W<UILabel>("TipCount", go);
		menu.singleRedPoint = new GameObject("RedPoint");
		menu.seletLight = new GameObject("Light");
		menu.Controller = controller;
		menu.Item = new AfMenuItem { Name = name };
		return menu;
	}

	[Fact]
	public void LevelOpenRulesAndLevelUpsUnlockFunctionsAndTheOpenAnimationPlays()
	{
		TestNet net = StartGame(10);
		// The open animation window as its prefab holds it.
		GameObject prefab = Resources.Load<GameObject>("UI/functionopenanimpanel");
		FunctionOpenAnimPanel anim = prefab.AddComponent<FunctionOpenAnimPanel>();
		anim.m_normalLoading = new GameObject("Loading");
		anim.m_normalLoading.transform.SetParent(prefab.transform);
		anim.m_normalLoading.SetActive(false);
		anim.m_progressBar = W<UIProgressBar>("Bar", prefab);
		anim.m_progressBarBg = W<UISprite>("BarBg", prefab);
		anim.m_progressBarThumb = new GameObject("Thumb").transform;
		anim.m_progressBarThumb.SetParent(prefab.transform);
		// A loading time of 0.5 seconds lets Run(0.6f) below see the whole animation end.
		anim.m_loadingTime = 0.5f;
		List<string> tips = new List<string>();
		Action<object> onTip = p => tips.Add(((FunctionManager.Fun)p).name);
		MsgDispatch.AddListener(EventMgr.FuncTipShow, onTip);

		Common.Msg_S_C_Common_Send_Level_Open rules = new Common.Msg_S_C_Common_Send_Level_Open();
		rules.levelopenlist.Add(Rule("坐骑", 5));
		rules.levelopenlist.Add(Rule("翅膀", 20, 8));
		rules.levelopenlist.Add(Rule("轮回", 1000));
		net.SendLua(10005, CommonLuaMsgID.OPT_Server_Send_Level_Open, rules);
		// At level 10, the rule opening at 5 is active while the rules opening at 20 and 1000 are
		// not.
		Assert.True(FunctionManager.Instance.CheckActive("坐骑", false));
		Assert.False(FunctionManager.Instance.CheckActive("翅膀", false));
		// Only the rule at 20 raises a tip, as its trailer level of 8 has been passed at level 10.
		Assert.Equal(new[] { "翅膀" }, tips);

		// The level-up to 20 opens the second rule and plays the open animation with that
		// function's sprite.
		net.Send(new GameServer.Script.Msg { Cmd = MsgDefine.GATE_SLVUP, Fields = { TestNet.F("int", 20), TestNet.F("uint", 0) } });
		Assert.True(FunctionManager.Instance.CheckActive("翅膀", false));
		Assert.False(FunctionManager.Instance.CheckActive("轮回", false));
		GameObject window = GameObject.Find("functionopenanimpanel");
		FunctionOpenAnimPanel shown = window.GetComponent<FunctionOpenAnimPanel>();
		Assert.Equal("fun_chibang", shown.m_progressBarBg.spriteName);
		Assert.True(shown.m_normalLoading.activeSelf);
		FrameLoop.Run(0.6f);
		Assert.Equal(1f, shown.m_progressBar.value);
		// When the bar is full, the animation window hides itself.
		Assert.False(window.activeSelf);

		// Reborn once (GATE_RESULT_KO: the reborn level and its 27 details).
		GameServer.Script.Msg reborn = new GameServer.Script.Msg { Cmd = MsgDefine.GATE_RESULT_KO, Fields = { TestNet.F("int", 1) } };
		// The reborn message carries its level and then 27 more ints, here all 0.
		for (int i = 0; i < 27; i++)
			reborn.Fields.Add(TestNet.F("int", 0));
		net.Send(reborn);
		// Being reborn once opens the rule set at 1000 while the level stays 20.
		Assert.True(FunctionManager.Instance.CheckActive("轮回", false));

		MsgDispatch.RemoveListener(EventMgr.FuncTipShow, onTip);
		net.Stop();
	}

	[Fact]
	public void MenuShowsItsRedPointAndLockCaptionAndSelectsOnceUnlocked()
	{
		TestNet net = StartGame(10);
		FunctionManager.Instance.AddFunction("翅膀", 20, 0, 1);
		AfMenuController controller = new GameObject("AfMenu").AddComponent<AfMenuController>();
		MenuInfo menu = Menu(controller, "翅膀");
		// The menu lays itself out on its first frame: the red point moves and the caption showing
		// the open level is added.
		FrameLoop.Step();
		Assert.Equal(new Vector3(65, 21.5f, 0f), menu.singleRedPoint.transform.localPosition);
		UILabel caption = menu.GetComponentsInChildren<UILabel>().Single(l => l != menu.nameLabel && l != menu.tipCount);
		Assert.Equal("20开启", caption.text);
		Assert.Equal("button off", menu.sprite.spriteName);
		Assert.False(menu.singleRedPoint.activeSelf);

		// Setting the notice status for the function's name shows the menu's red point on the next
		// frame.
		Global.uiMsgReceive.mNoticeSystem.SetStatus(1, "翅膀");
		FrameLoop.Step();
		Assert.True(menu.singleRedPoint.activeSelf);

		net.client.mMainCharacter.mLevel = 20;
		// Raising the level alone has no effect here; OnLevelChange recomputes the unlocks and the
		// next frame hides the caption.
		FunctionManager.Instance.OnLevelChange();
		FrameLoop.Step();
		Assert.False(caption.gameObject.activeSelf);
		menu.ShowSub();
		// Once unlocked, ShowSub selects the menu as the controller's current button and switches
		// its sprite on.
		Assert.Same(menu.gameObject, controller.mCurButton);
		Assert.Equal("button on", menu.sprite.spriteName);
		net.Stop();
	}

	[Fact]
	public void ClickOnALockedMenuAlertsTheOpenLevelAndSelectsNothing()
	{
		TestNet net = StartGame(10);
		FunctionManager.Instance.AddFunction("翅膀", 20, 0, 1);
		AfMenuController controller = new GameObject("AfMenu").AddComponent<AfMenuController>();
		MenuInfo menu = Menu(controller, "翅膀");
		List<object> alerts = new List<object>();
		Action<object> onAlert = p => alerts.Add(p);
		MsgDispatch.AddListener(32834, onAlert);
		// While locked, ShowSub sends an alert naming the open level one frame later and leaves
		// mCurButton null.
		menu.ShowSub();
		FrameLoop.Step();
		Assert.Equal(new object[] { "20开启翅膀，加油升级吧！" }, alerts);
		Assert.Null(controller.mCurButton);
		MsgDispatch.RemoveListener(32834, onAlert);
		net.Stop();
	}

	[Fact]
	public void PowerListButtonsOpenTheWindowsTheyName()
	{
		FrameLoop.Reset();
		// The afmenu prefab carries the probe, so opening the window stores its parameter where
		// the test can read it.
		WindowProbe afmenu = Resources.Load<GameObject>("UI/afmenu").AddComponent<WindowProbe>();
		GameObject go = new GameObject("PowerBg_right");
		// The panel stays inactive while its fields are set, then is woken once they are all
		// present.
		go.SetActive(false);
		PowerBg_right_SubBtnPanel panel = go.AddComponent<PowerBg_right_SubBtnPanel>();
		panel.scrollview = W<UIScrollView>("Scroll", go);
		panel.BG = W<UISprite>("Bg", go);
		panel.BtnPrefab = new GameObject("Btn");
		panel.BtnPrefab.transform.SetParent(panel.scrollview.transform);
		panel.BtnPrefab.AddComponent<AfButton>().m_label = W<UILabel>("Label", panel.BtnPrefab);
		panel.Btn_Gou = new GameObject("Gou").transform;
		go.SetActive(true);

		panel.Show(new List<string> { "人物转生", "成就奖励" });
		// Two buttons give a background height of 101.
		Assert.Equal(101, panel.BG.height);
		FrameLoop.Run(0.4f);
		// After 0.4 seconds of layout, the panel turns scrolling off.
		Assert.False(panel.scrollview.enabled);
		// The prefab sits under the scroll view as well, so it is left out when the clones are
		// collected.
		AfButton[] buttons = panel.scrollview.GetComponentsInChildren<AfButton>().Where(b => b.gameObject != panel.BtnPrefab).ToArray();
		Assert.Equal(new[] { "人物转生", "成就奖励" }, buttons.Select(b => b.m_label.text));

		buttons[1].OnClick();
		// Clicking the second button opens afmenu with a FullShieldWindowMsg whose title names the
		// window, and the panel hides itself.
		FullShieldWindowMsg msg = (FullShieldWindowMsg)GameObject.Find("afmenu").GetComponent<WindowProbe>().opened;
		Assert.Equal("成就", msg.title);
		Assert.False(go.activeSelf);
	}
}
