/*
 * Drives the welfare, opening-activity, gift-code, red-packet and NPC activity panels against a
 * test server connection. Each test builds a panel with TestPanel.Build and wires its list fields
 * by hand. It then opens the panel, reads back the Lua request the open sends, and answers with a
 * server message through SendLua or Send. Finally it checks label texts and active flags, and the
 * request each button click sends. Windows and alerts a panel asks to show are caught by
 * MsgDispatch listeners into the static list shown. Gift-code tests also run a local GiftServer,
 * which they stop in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AFEngine;
using FuLiPackageMsg;
using GameServer;
using InterMsg;
using OpenServerActPacketMsg;
using OpenServerFundation;
using QMRedPacketMsg;
using UnityEngine;
using Xunit;
using static TestPanel;

/// <summary>
/// The tests share the static list shown and the global UI state set in Start, so each test calls
/// Start first and net.Stop last.
/// </summary>
public class WelfareTests
{
	// What the confirm window (32879) and the alert (32834) were asked to show.
	static List<object> shown = new List<object>();

	/// <summary>
	/// Listener for both message ids registered in Start. It stores the parameter unchanged, so a
	/// test casts it to ConfirmWindowParam or compares it with an alert's text.
	/// </summary>
	static void OnShow(object param)
	{
		shown.Add(param);
	}

	/// <summary>
	/// Starts the test connection and sets the state the panels read: one UIMsgReceive stored as
	/// both Global.uiMsgReceive and UIMsgReceive.instance, a main character named S1-Hero, and item
	/// 1001 so reward rows and texts can resolve its name.
	/// </summary>
	static TestNet Start()
	{
		TestNet net = TestNet.Start();
		Global.uiMsgReceive = UIMsgReceive.instance = new GameObject("UIRoot").AddComponent<UIMsgReceive>();
		// The financing plan test relies on 100 vcoin being too few for its buy, which then only
		// prompts a recharge.
		net.client.mMainCharacter.mVCoin = 100;
		net.client.mMainCharacter.mName = "S1-Hero";
		net.client.mItemDesp2[1001] = new InterItemDef { mTypeID = 1001, mName = "回城石", mQuality = 1 };
		// shown is static, so without clearing, an entry from an earlier test would be read as
		// shown[0].
		shown.Clear();
		MsgDispatch.AddListener(32879, OnShow);
		MsgDispatch.AddListener(32834, OnShow);
		return net;
	}

	// Shows the panel and hands it the open message, as UIManager.Open does.
	static void Open(CustomBehavior panel, object msg)
	{
		// Activating first lets the panel's Awake and OnEnable run before Init receives the
		// message.
		panel.gameObject.SetActive(true);
		panel.Init(msg);
	}

	// n built and live T under parent, named 1..n.
	static T[] Many<T>(Transform parent, int n) where T : Component
	{
		T[] all = new T[n];
		for (int i = 0; i < n; i++)
		{
			// Build leaves the object inactive, so Live activates it. The names 1..n then give
			// each element a distinct name.
			all[i] = Live(Build<T>(parent));
			all[i].name = (i + 1).ToString();
		}
		return all;
	}

	// n day nodes named 1..n, each with a child named child (when given).
	static GameObject[] Nodes(Transform parent, int n, string child)
	{
		GameObject[] all = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			all[i] = new GameObject((i + 1).ToString());
			all[i].transform.SetParent(parent, false);
			// The Btn child is what the seven-day test finds with transform.Find to click a day.
			if (child != null)
				new GameObject(child).transform.SetParent(all[i].transform, false);
		}
		return all;
	}

	// The prefab's button: a UIButton whose click calls the panel's handler.
	static void Click(EventDelegate.Callback call)
	{
		// The button has no parent; only its onClick list matters, and OnClick runs the callback
		// through NGUI's EventDelegate.
		UIButton button = new GameObject("Button").AddComponent<UIButton>();
		button.onClick.Add(new EventDelegate(call));
		button.OnClick();
	}

	static T Row<T>(Transform parent, int i)
	{
		// Returns the component on the i-th child (0-based) of a list parent such as ItemPartent.
		return parent.GetChild(i).GetComponent<T>();
	}

	// The requests to the server's Lua modules since the last call.
	static List<ByteArray> Lua(TestNet net)
	{
		// Each call drains the requests, so any non-Lua request sent since the last call is
		// dropped as well.
		return net.Requests().FindAll(r => TestNet.Command(r) == (int)NetMessageDef.MSG_INTER_LUA);
	}

	// An NPC_TALK request: "npc content".
	static string Talk(TestNet net)
	{
		// Reads the NPC id as an int, then the str field with its first four characters and
		// surrounding quotes removed, giving e.g. 77 @double.
		ByteArray talk = net.Requests().Find(r => TestNet.Command(r) == (int)NetCmd.NPC_TALK);
		return talk.readInt() + " " + Script.ReadField(talk, "str").Substring(4).Trim('"');
	}

	static Stream Proto<T>(T msg)
	{
		// Serializes msg with protobuf-net into a new MemoryStream, which Open hands to the
		// red-packet panel as its open message.
		MemoryStream ms = new MemoryStream();
		ProtoBuf.Serializer.Serialize(ms, msg);
		return ms;
	}

	/// <summary>
	/// Discount gift: day 1 is sent in state O and day 2 in state E, with a price of 50 and one
	/// reward of five 1001. The panel is expected to select day 2, show its buy label, tip and
	/// count, and hide the unused second reward slot. The buy goes through the confirm window, and
	/// only accepting it sends request 401 with the 1-based day index 2.
	/// </summary>
	[Fact]
	public void DiscountGiftBuysAfterTheConfirmAndBossKillClaimsAndFlies()
	{
		TestNet net = Start();
		int window = (int)UITYPE.SYSTERM_ACTIVITY;
		ServerOpenActivity_DiscountGift gift = Build<ServerOpenActivity_DiscountGift>(null);
		gift.SevenDays = Nodes(gift.transform, 2, "Btn");
		gift.SevenDaySelectMark = Nodes(gift.transform, 2, null);
		gift.AwardItems = Many<EquipSpr>(gift.Items, 2);
		gift.BtnTextures = new UITexture[0];
		gift.Btn_GetAward.gameObject.AddComponent<BoxCollider>();
		Open(gift, null);
		// The open request 400 is read here so that Lua(net)[0] after the click is the buy
		// request.
		TestNet.LuaRequest<Msg_C_S_Activities_Zklb_LingQu>(Lua(net)[0], "OpenServerAct", 400);
		Msg_S_C_Activities_Zklb_Info days = new Msg_S_C_Activities_Zklb_Info();
		days.listActInfo.Add(new sZklbActInfo { strButtonState = "O" });
		sZklbActInfo day = new sZklbActInfo { str_name = "二日礼包", nPrice = 50, strDes_small = "限购一次", strButtonState = "E" };
		day.listAward.Add(new sActAward { nId = 1001, nNum = 5 });
		days.listActInfo.Add(day);
		net.SendLua(window, 4, days);
		Assert.Equal("购买礼包|限购一次|5|True|False|True", gift.Btn_getAwardLabel.text + "|" + gift.TipLabel.text + "|" + gift.AwardItems[0].NumLabel.text + "|" + gift.AwardItems[0].gameObject.activeSelf + "|" + gift.AwardItems[1].gameObject.activeSelf + "|" + gift.SevenDaySelectMark[1].activeSelf);
		Click(gift.Btn_AwardGetClick);
		FrameLoop.Step();
		ConfirmWindowParam confirm = (ConfirmWindowParam)shown[0];
		Assert.Contains("50元宝购买[ffffff]购买二日礼包", confirm.text);
		// clickbutton(true) runs the confirm's accept path; request 401 is expected only after it.
		confirm.clickbutton(true);
		Assert.Equal(2, TestNet.LuaRequest<Msg_C_S_Activities_Zklb_LingQu>(Lua(net)[0], "OpenServerAct", 401).nIndex);

		// Boss kill: two boss types with four bosses each fill the eight icons. Type 0 is in state
		// E and type 1 in state D. The first boss of each type has state O, which is expected to
		// show its KillMark.
		ServerOpenActivity_KillBoss boss = Build<ServerOpenActivity_KillBoss>(null);
		boss.AwardItems = Many<NormalItemStruct>(boss.Items, 2);
		boss.BossIcoItems = Many<ServerOpenActivity_KillBoss_Item>(boss.transform, 8);
		boss.Btn_GetAward.gameObject.AddComponent<BoxCollider>();
		Open(boss, null);
		TestNet.LuaRequest<Msg_C_S_Activities_JsBoss_LingQu>(Lua(net)[0], "OpenServerAct", 500);
		Msg_S_C_Activities_JsBoss_Info bosses = new Msg_S_C_Activities_JsBoss_Info { strText = "击杀首领", strTime = "全天" };
		for (int t = 0; t < 2; t++)
		{
			sBossTypeInfo type = new sBossTypeInfo { strButtonState = t == 0 ? "E" : "D", strClickUrl = "boss_map" };
			type.listAward.Add(new sActAward { nId = 1001, nNum = 2, nBind = 1 });
			for (int b = 0; b < 4; b++)
				type.listBossInfo.Add(new sBossInfo { strName = "boss" + t + b, strState = b == 0 ? "O" : "" });
			bosses.listBossType.Add(type);
		}
		net.SendLua(window, 5, bosses);
		Assert.Equal("领取|击杀首领|全天|boss00|True|True|False", boss.Btn_getAwardLabel.text + "|" + boss.ActivityContextlabel.text + "|" + boss.ActivityTimeLabel.text + "|" + boss.BossIcoItems[0].NameLabel.text + "|" + boss.BossIcoItems[0].KillMark.activeSelf + "|" + boss.AwardItems[0].Lock.activeSelf + "|" + boss.AwardItems[1].gameObject.activeSelf);
		Click(boss.Btn_AwardGetClick);
		// The claim carries activity 5 and the shown type's 1-based index 1.
		Msg_C_S_Activities_LingQu claim = TestNet.LuaRequest<Msg_C_S_Activities_LingQu>(Lua(net)[0], "OpenServerAct", 102);
		Assert.Equal("5 1", claim.nActId + " " + claim.nIndex);
		// Next shows type 1. Its D state turns the button label into 前往击败, and icon 5 (4 + 1)
		// holds boss11, the second boss of type 1.
		Click(boss.Btn_NextClick);
		Assert.Equal("前往击败|boss11", boss.Btn_getAwardLabel.text + "|" + boss.BossIcoItems[5].NameLabel.text);
		// On that type the same button sends a Common fly request 104 with the type's strClickUrl
		// instead of a claim.
		Click(boss.Btn_AwardGetClick);
		Assert.Equal("boss_map", TestNet.LuaRequest<Common.Msg_C_S_Fly_To>(Lua(net)[0], "Common", 104).strFlyName);
		net.Stop();
	}

	/// <summary>
	/// Opening fund: the view asks 98 to pay and leaves 90061 seconds. That is one day (86400) plus
	/// 3661 seconds, shown as 01天01时01分01秒. Seven tiers of 100..700 fill seven rows, and the first
	/// row, in state E, shows its claim button.
	/// </summary>
	[Fact]
	public void ServerOpenFundShowsTheFundAndItsBuyGoesToTheUnpaidCharge()
	{
		TestNet net = Start();
		ServerOpenFundSystem fund = Build<ServerOpenFundSystem>(null);
		fund.ItemPrefab = Live(Build<ServerOpenFundSystemItem>(Prefabs())).gameObject;
		Open(fund, null);
		TestNet.LuaRequest<Msg_C_S_OpenServerFundation_GetRewards>(Lua(net)[0], "OpenServerFundation", 200);
		Msg_S_C_OpenServerFundation_View view = new Msg_S_C_OpenServerFundation_View { nNeedPay = 98, strBtn = "D", nRemainTime = 90061 };
		for (int i = 0; i < 7; i++)
			view.listLimit.Add(new sFundationAward { nNum = 100 * (i + 1), strBtn = i == 0 ? "E" : "D" });
		net.SendLua((int)UITYPE.SYSTERM_ACTIVITY, 11, view);
		ServerOpenFundSystemItem first = Row<ServerOpenFundSystemItem>(fund.ItemPartent, 0);
		Assert.Equal("￥98|[00ff00]01天01时01分01秒|100|True|700", fund.Btn_BuyLabel.text + "|" + fund.TimeLabel.text + "|" + first.NumLabel.text + "|" + first.Btn_GetAward.activeSelf + "|" + Row<ServerOpenFundSystemItem>(fund.ItemPartent, 6).NumLabel.text);
		// Claiming the first row sends 201 with the 1-based index 1.
		Click(first.Btn_GetAwardClick);
		Assert.Equal(1, TestNet.LuaRequest<Msg_C_S_OpenServerFundation_GetRewards>(Lua(net)[0], "OpenServerFundation", 201).nIndex);

		// The buy goes to the charge path, which here only writes to the console. The console is
		// captured, then restored in finally so a failing click does not leave later output
		// redirected.
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			Click(fund.Btn_BuyClick);
		}
		finally
		{
			Console.SetOut(console);
		}
		// 9800 is the need-pay of 98 times 100. No Lua request follows, and the buy label is
		// unchanged.
		Assert.Contains("charge of 9800 (kind 1) not paid", log.ToString());
		Assert.Empty(Lua(net));
		Assert.Equal("￥98", fund.Btn_BuyLabel.text);
		net.Stop();
	}

	/// <summary>
	/// Seven-day login: three days in states O, E and D. The panel is expected to select day 2
	/// (index 1), give the button sprite button_1 and its effect, and claim day 2 by its 1-based
	/// index.
	/// </summary>
	[Fact]
	public void SevenDayShowsTheDaysAndClaimsTheDay()
	{
		TestNet net = Start();
		WelfareSystem_7DaySystem days = Build<WelfareSystem_7DaySystem>(null);
		days.SevenDays = Nodes(days.transform, 3, "Btn");
		days.SevenDaySelectMark = Nodes(days.transform, 3, null);
		days.AwardItems = Many<NormalItemStruct>(days.Items, 2);
		days.BtnTextures = new UITexture[0];
		days.Btn_GetAward.gameObject.AddComponent<BoxCollider>();
		UISprite sprite = days.Btn_GetAward.gameObject.AddComponent<UISprite>();
		Open(days, null);
		TestNet.LuaRequest<Msg_C_S_FuLi_Qrhl_LingQu>(Lua(net)[0], "FuLi", 500);
		Msg_C_S_FuLi_Qrhl_View view = new Msg_C_S_FuLi_Qrhl_View();
		foreach (string state in new[] { "O", "E", "D" })
		{
			sQrhlDay day = new sQrhlDay { strBtn = state };
			day.listLimit.Add(new sItemInfo { nId = 1001, nNum = 3, bBind = 1 });
			view.listDay.Add(day);
		}
		net.SendLua((int)WindowID.WINDOW_ID_FULI, 51, view);
		Assert.Equal("领取奖励|button_1|True|True|3|True|False", days.Btn_getAwardLabel.text + "|" + sprite.spriteName + "|" + days.Btn_AwardEffect.activeSelf + "|" + days.SevenDaySelectMark[1].activeSelf + "|" + days.AwardItems[0].NumLabel.text + "|" + days.AwardItems[0].Lock.activeSelf + "|" + days.AwardItems[1].gameObject.activeSelf);
		Click(days.Btn_AwardGetClick);
		Assert.Equal(2, TestNet.LuaRequest<Msg_C_S_FuLi_Qrhl_LingQu>(Lua(net)[0], "FuLi", 502).nIndex);
		// Clicking the Btn child of day 3 (state D) moves the selection mark there and turns the
		// button effect off.
		UIEventListener.Get(days.SevenDays[2].transform.Find("Btn").gameObject).OnClick();
		Assert.Equal("False|True", days.Btn_AwardEffect.activeSelf + "|" + days.SevenDaySelectMark[2].activeSelf);
		net.Stop();
	}

	/// <summary>
	/// Activity points: 35 points against chests needing 20 and 50, with chest 11 in box state 1.
	/// The expected results are sprite bx_ui_1 with its effect on, and the bar at 0.5 given the
	/// widths 0.3 and 0.05 set here. The second task has 0 of 3 done and join type 2, and its go
	/// button is expected to show.
	/// </summary>
	[Fact]
	public void ActivityPointsShowAndAChestAndAGoButtonSendTheirRequests()
	{
		TestNet net = Start();
		WelfareSystem_ActivityValueSystem act = Build<WelfareSystem_ActivityValueSystem>(null);
		act.Boxs = Many<UISprite>(act.transform, 2);
		act.BoxAwardGetEffect = Nodes(act.transform, 2, null);
		act.BoxLabels = Many<UILabel>(act.transform, 2);
		act.PerWigth = new[] { 0.3f, 0.3f };
		act.BoxWigth = new[] { 0.05f, 0.05f };
		act.ItemPrefab = Live(Build<WelfareSystem_ActivityValueSystem_Item>(Prefabs())).gameObject;
		Open(act, null);
		TestNet.LuaRequest<Msg_C_S_Give_Award>(Lua(net)[0], "FuLi", 701);
		Msg_S_C_View_Info view = new Msg_S_C_View_Info { nNowHavePoint = 35 };
		view.AwardList.Add(new sBoxAward { nBoxId = 11, nNeedPoint = 20, nBoxState = 1 });
		view.AwardList.Add(new sBoxAward { nBoxId = 12, nNeedPoint = 50, nItemId = 1001 });
		view.ActivityList.Add(new sActivityInfo { strName = "每日签到", nHaveCount = 1, nNeedCount = 1, nGivePoint = 10 });
		view.ActivityList.Add(new sActivityInfo { strName = "击杀首领", nNeedCount = 3, nGivePoint = 20, nJoinType = 2, strMainTitle = "boss_map" });
		net.SendLua((int)WindowID.WINDOW_ID_FULI, 71, view);
		WelfareSystem_ActivityValueSystem_Item task = Row<WelfareSystem_ActivityValueSystem_Item>(act.ItemPartent, 0);
		Assert.Equal("35|0.5|bx_ui_1|True|50活跃|击杀首领|[ff0000]0[ffffff]/3|True", act.CurActivityValueLabel.text + "|" + act.BoxProgress.fillAmount.ToString("0.##") + "|" + act.Boxs[0].spriteName + "|" + act.BoxAwardGetEffect[0].activeSelf + "|" + act.BoxLabels[1].text + "|" + task.TitleLabel.text + "|" + task.ProgressLabel.text + "|" + task.Btn_GO.activeSelf);
		// Clicking chest 0 sends 702 with box id 11. The answer 72 for box 11 then changes the
		// chest's sprite to bx_ui_6.
		UIEventListener.Get(act.Boxs[0].gameObject).OnClick();
		Assert.Equal(11, TestNet.LuaRequest<Msg_C_S_Give_Award>(Lua(net)[0], "FuLi", 702).nBoxId);
		net.SendLua((int)WindowID.WINDOW_ID_FULI, 72, new Msg_S_C_Award_Success { nBoxId = 11 });
		Assert.Equal("bx_ui_6", act.Boxs[0].spriteName);
		// The go button flies to the task's strMainTitle through Common request 104.
		Click(task.Btn_GOClick);
		Assert.Equal("boss_map", TestNet.LuaRequest<Common.Msg_C_S_Fly_To>(Lua(net)[0], "Common", 104).strFlyName);
		net.Stop();
	}

	/// <summary>
	/// Month check-in: the view reports 3 days and one tier of 5 days with a single reward, so the
	/// row's second item slot is expected to be hidden. The check button then sends
	/// S_C_QIAODAO_CHECK.
	/// </summary>
	[Fact]
	public void MonthCheckInShowsTheCalendarAndChecksIn()
	{
		TestNet net = Start();
		WelfareSystem_MouthcheckSystem month = Build<WelfareSystem_MouthcheckSystem>(null);
		month.ItemPartent.gameObject.AddComponent<UIGrid>();
		month.Btn_Check.gameObject.AddComponent<BoxCollider>();
		// The row prefab is built under the inactive Prefabs holder, and its item slots are filled
		// before it becomes ItemPrefab.
		WelfareSystem_MouthcheckSystem_Item row = Build<WelfareSystem_MouthcheckSystem_Item>(Prefabs());
		row.Items = Many<NormalItemStruct>(row.transform, 2);
		month.ItemPrefab = Live(row).gameObject;
		Open(month, null);
		TestNet.LuaRequest<Msg_C_S_FuLi_QiaoDao_LingQu>(Lua(net)[0], "FuLi", (int)FunLiPackage.S_C_QIAODAO_VIEW);
		Msg_S_C_QiaoDao_View view = new Msg_S_C_QiaoDao_View { nCount = 3 };
		sLimitAwardsList days = new sLimitAwardsList { nCount = 5, strBtn = "D" };
		days.listItem.Add(new sItemInfo { nId = 1001, nNum = 2 });
		view.listLimit.Add(days);
		net.SendLua(10027, 21, view);
		row = Row<WelfareSystem_MouthcheckSystem_Item>(month.ItemPartent, 0);
		Assert.Equal("签 到|[00FF00FF]3 [ffffff]天|累计签到5天|icon_incomplete|2|False", month.Btn_CheckLabel.text + "|" + month.CheckDaySumLabel.text + "|" + row.CheckDayLabel.text + "|" + row.GetAwardMark.spriteName + "|" + row.Items[0].NumLabel.text + "|" + row.Items[1].gameObject.activeSelf);
		Click(month.BtnCheckClick);
		TestNet.LuaRequest<Msg_C_S_FuLi_QiaoDao_LingQu>(Lua(net)[0], "FuLi", (int)FunLiPackage.S_C_QIAODAO_CHECK);
		net.Stop();
	}

	/// <summary>
	/// Level rewards: a level-30 row in state E and a rebirth-2 row in state O. The first is
	/// expected to show its claim button and the second the icon_complete mark. Claiming the first
	/// sends index 1.
	/// </summary>
	[Fact]
	public void LevelRewardsClaimAndThePlanWithTooFewVcoinOnlyPromptsARecharge()
	{
		TestNet net = Start();
		WelfareSystem_LevelAwardSystem level = Build<WelfareSystem_LevelAwardSystem>(null);
		WelfareSystem_LevelAwardSystem_Item row = Build<WelfareSystem_LevelAwardSystem_Item>(Prefabs());
		row.Items = Many<NormalItemStruct>(row.transform, 1);
		level.ItemPrefab = Live(row).gameObject;
		Open(level, null);
		TestNet.LuaRequest<Msg_C_S_Level_FuLi_LingQu>(Lua(net)[0], "FuLi", (int)FunLiPackage.S_C_LEVEL_FULI_LIST);
		Msg_S_C_LevelFuLi_Send_Item list = new Msg_S_C_LevelFuLi_Send_Item();
		list.listLimit.Add(new sLevelFuLiList { nLevel = 30, strBtn = "E" });
		list.listLimit.Add(new sLevelFuLiList { nRebornLevel = 2, strBtn = "O" });
		net.SendLua(10027, 61, list);
		WelfareSystem_LevelAwardSystem_Item first = Row<WelfareSystem_LevelAwardSystem_Item>(level.ItemPartent, 0);
		WelfareSystem_LevelAwardSystem_Item second = Row<WelfareSystem_LevelAwardSystem_Item>(level.ItemPartent, 1);
		Assert.Equal("30级|True|2转|icon_complete", first.CheckDayLabel.text + "|" + first.BtnGetAward.activeSelf + "|" + second.CheckDayLabel.text + "|" + second.GetAwardMark.spriteName);
		// Its title picture is missing here: a blank one shows the content and lifts the cover.
		Assert.Equal("True|False", level.All.activeSelf + "|" + level.Loading.activeSelf);
		Click(first.BtnAwardGetClick);
		Assert.Equal(1, TestNet.LuaRequest<Msg_C_S_Level_FuLi_LingQu>(Lua(net)[0], "FuLi", (int)FunLiPackage.S_C_LEVEL_FULI_VIEW).nIndex);

		// Financing plan: 12 shares remain, and one tier pays 12000 at level 40, shown as 12,000.
		// With the 100 vcoin from Start, the buy only shows a confirm asking to recharge and sends
		// nothing.
		WelfareSystem_FinancingSystem plan = Build<WelfareSystem_FinancingSystem>(null);
		plan.ItemPartent.gameObject.AddComponent<UIGrid>();
		plan.BtnBuy.gameObject.AddComponent<BoxCollider>();
		plan.BtnBuy.gameObject.AddComponent<UISprite>();
		plan.ItemPrefab = Live(Build<WelfareSystem_FinancingSystem_Item>(Prefabs())).gameObject;
		Open(plan, null);
		TestNet.LuaRequest<Msg_C_S_FuLi_Fund_LingQu>(Lua(net)[0], "FuLi", (int)FunLiPackage.S_C_FUND_VIEW);
		Msg_S_C_Fund_View fund = new Msg_S_C_Fund_View { bFlag = "E", nRemainCount = 12 };
		fund.listLimit.Add(new sFundAwardsList { nNum = 12000, nLevel = 40, strBtn = "D" });
		net.SendLua(10027, 41, fund);
		WelfareSystem_FinancingSystem_Item reward = Row<WelfareSystem_FinancingSystem_Item>(plan.ItemPartent, 0);
		Assert.Equal("[ff0000]12[ffffff]份|购买理财|12,000|达到40级|icon_incomplete", plan.HaveLabel.text + "|" + plan.BtnBuyLabel.text + "|" + reward.NumLabel.text + "|" + reward.tiaojianLabel.text + "|" + reward.AwardMark.spriteName);
		Click(plan.Btn_BuyClick);
		FrameLoop.Step();
		ConfirmWindowParam confirm = (ConfirmWindowParam)shown[0];
		Assert.Equal("很抱歉,您的元宝不足[-]|充值", confirm.text + "|" + confirm.enterTitle);
		Assert.Empty(Lua(net));
		net.Stop();
	}

	// The gift panel and its exchange button, with the gift web service in the folder of the
	// setting "server", which the start puts into Global.server: the game posts to that folder's "/gift".
	static WelfareSystem_ExchangeCodeSystem GiftPanel(GiftServer web)
	{
		// The GiftServer serves the setting's text up to and including its last slash, while
		// Global.server gets the whole setting.
		string address = (string)config.Settings["server"];
		web.Start(address.Substring(0, address.LastIndexOf('/') + 1));
		Global.server = address;
		WelfareSystem_ExchangeCodeSystem panel = Build<WelfareSystem_ExchangeCodeSystem>(null);
		Open(panel, null);
		return panel;
	}

	/// <summary>
	/// The script given to GiftServer pairs each code with its JSON answer. USED1 is typed with
	/// spaces around it and is expected to be posted trimmed, with the player name and server id 1.
	/// Its code-0 answer's msg appears as an alert. NEW1's code-1 answer shows nothing, and the
	/// game sends FRESH_GIFT instead.
	/// </summary>
	[Fact]
	public void AGiftCodeIsPostedToTheGiftServiceAndItsAnswerShown()
	{
		TestNet net = Start();
		GiftServer web = new GiftServer("code USED1 {\"code\":0,\"msg\":\"此礼包码已使用\"}\ncode NEW1 {\"code\":1,\"msg\":\"ok\"}");
		try
		{
			WelfareSystem_ExchangeCodeSystem panel = GiftPanel(web);
			panel.codeinput.value = " USED1 ";
			Click(panel.BtnExhangeClick);
			// The answer arrives only while frames run, so the loop runs until an alert is shown
			// or 5 seconds pass.
			Assert.True(FrameLoop.RunUntil(() => shown.Count > 0, 5));
			Assert.Equal("此礼包码已使用", shown[0]);
			Dictionary<string, string> form = web.Requests[0];
			Assert.Equal("S1-Hero|USED1|1", form["name"] + "|" + form["code"] + "|" + form["serverid"]);

			panel.codeinput.value = "NEW1";
			Click(panel.BtnExhangeClick);
			List<int> sent = new List<int>();
			// Requests drains on each call, so every command seen is collected in sent across
			// iterations of the wait.
			Assert.True(FrameLoop.RunUntil(() =>
			{
				foreach (ByteArray r in net.Requests())
					sent.Add(TestNet.Command(r));
				return sent.Contains((int)NetCmd.FRESH_GIFT);
			}, 5));
			// Only the USED1 alert is in shown; the successful code adds none.
			Assert.Single(shown);
		}
		finally
		{
			// Stopping in finally shuts the service down even when an assertion fails.
			web.Stop();
		}
		net.Stop();
	}

	/// <summary>
	/// The panel's picture comes while the frame loop runs for 0.2 s, after which the loading cover
	/// is expected to be hidden.
	/// </summary>
	[Fact]
	public void TheGiftPanelHidesItsLoadingOnceItsPictureHasCome()
	{
		TestNet net = Start();
		WelfareSystem_ExchangeCodeSystem panel = Build<WelfareSystem_ExchangeCodeSystem>(null);
		Open(panel, null);
		FrameLoop.Run(0.2f);
		Assert.False(panel.loading.activeSelf);
		// Opened again, it keeps the picture and shows no loading.
		panel.gameObject.SetActive(false);
		Open(panel, null);
		Assert.False(panel.loading.activeSelf);
		net.Stop();
	}

	/// <summary>
	/// With an empty code the panel shows the alert 请输入激活码 and posts nothing. The 0.5 s run gives a
	/// post time to reach the service if one were sent.
	/// </summary>
	[Fact]
	public void AnEmptyGiftCodeIsNotPosted()
	{
		TestNet net = Start();
		GiftServer web = new GiftServer("other {\"code\":0,\"msg\":\"无效\"}");
		try
		{
			WelfareSystem_ExchangeCodeSystem panel = GiftPanel(web);
			panel.codeinput.value = "";
			Click(panel.BtnExhangeClick);
			FrameLoop.Run(0.5f);
			Assert.Equal(new object[] { "请输入激活码" }, shown.ToArray());
			Assert.Empty(web.Requests);
		}
		finally
		{
			web.Stop();
		}
		net.Stop();
	}

	/// <summary>
	/// Red packet: the owner name S1-Boss_恭喜发财 is expected to split into Boss as name and 恭喜发财 as
	/// title. Job 100 and gender 200 are expected to give the sprite MaleSoldiers, and the main
	/// panel's red-packet icon is hidden on open.
	/// </summary>
	[Fact]
	public void ARedPacketIsGrabbedAndTheWithdrawalRequested()
	{
		TestNet net = Start();
		GamePanelController main = new GameObject("Main").AddComponent<GamePanelController>();
		main.HongBaoIco = new GameObject("HongBao");
		// The panel reaches the main panel through Global.uiMsgReceive, so the controller is
		// placed there before the open.
		Global.uiMsgReceive._GamePanelController = main;
		QuanMinHongBaoPanel bao = Build<QuanMinHongBaoPanel>(null);
		bao.LogItemPrefab.AddComponent<UILabel>();
		Open(bao, Proto(new Msg_S2C_RedPacket_Owner_Info { nType = 2, strPlayerName = "S1-Boss_恭喜发财", nJob = 100, nGender = 200 }));
		Assert.Equal("Boss|恭喜发财|MaleSoldiers|False", bao.Title_NameLabel.text + "|" + bao.TitleLabel.text + "|" + bao.Title_Ico.spriteName + "|" + main.HongBaoIco.activeSelf);
		Click(bao.BtnOpenClick);
		// Opening the packet sends 104 with type 2. A true result, sent as 10045 message 5, then
		// makes the panel send 101 for the same type.
		Assert.Equal(2, TestNet.LuaRequest<Msg_C2S_QMRedPacket_Type_Info>(Lua(net)[0], "qm_red_packet", 104).nType);
		net.SendLua(10045, 5, new Msg_S2C_RedPacket_Result { bResult = true });
		Assert.Equal(2, TestNet.LuaRequest<Msg_C2S_QMRedPacket_Type_Info>(Lua(net)[0], "qm_red_packet", 101).nType);
		Msg_S2C_QMRedPacket_Update_Info update = new Msg_S2C_QMRedPacket_Update_Info { nRestMoney = 88, nCountMoney = 188 };
		update.logList.Add(new sRedPacketLog { strPlayerName = "S1-Hero", nMoney = 88 });
		net.SendLua(10045, 1, update);
		// Expected text after the update with 88 grabbed out of 188. The name loses its S1- prefix
		// in the log row, and HongBaoState[2] holds 1 for type 2.
		Assert.Equal("88元宝|True|[585151]可提取:188元宝|[ff8400]Hero [ffffff]抢到了 [00ff00]88元宝|1", bao.GetYuanBaoLabel.text + "|" + bao.GetSucess.activeSelf + "|" + bao.SumYuanBaoLabel.text + "|" + Row<UILabel>(bao.LogItemPartent, 0).text + "|" + Global.uiMsgReceive.HongBaoState[2]);

		// The withdrawal panel sends two requests on open, 100 then 103, read in that order from a
		// single drain.
		QuanMinHongBaoPanel_TiQu tiqu = Build<QuanMinHongBaoPanel_TiQu>(null);
		tiqu.LogItemParfab.AddComponent<UILabel>();
		Open(tiqu, null);
		List<ByteArray> sent = Lua(net);
		TestNet.LuaRequest<Msg_C2S_QMRedPacket_Type_Info>(sent[0], "qm_red_packet", 100);
		TestNet.LuaRequest<Msg_C2S_QMRedPacket_Type_Info>(sent[1], "qm_red_packet", 103);
		Msg_S2C_QMRedPacket_Fuli_Update_Info mine = new Msg_S2C_QMRedPacket_Fuli_Update_Info { nCountMoney = 188 };
		mine.logList.Add(new sRedPacketFuliLog { nTime = 1700049600, nMoney = 88 });
		net.SendLua(10045, 2, mine);
		Assert.Equal("188|True|[ff8400]11月15日[FFFFFF]抢到了[00ff00]88[ffffff]元宝", tiqu.SumLabel.text + "|" + tiqu.Btn_Effect.activeSelf + "|" + Row<UILabel>(tiqu.LogPartent, 0).text);
		// The withdraw button sends 102.
		Click(tiqu.Btn_TiQuClick);
		TestNet.LuaRequest<Msg_C2S_QMRedPacket_Type_Info>(Lua(net)[0], "qm_red_packet", 102);
		net.Stop();
	}

	// An NPC talk (13313) as the server sends it: srcid, flags, param, title, text.
	static GameServer.Script.Msg NpcTalk(uint srcid, string text)
	{
		// The fields are typed as the message reads them: srcid as uint, two ints set to 0, an
		// empty title string, then the tagged text.
		return new GameServer.Script.Msg { Cmd = 13313, Fields = { TestNet.F("uint", srcid), TestNet.F("int", 0), TestNet.F("int", 0), TestNet.F("str", ""), TestNet.F("str", text) } };
	}

	[Fact]
	public void NpcActivityPanelsShowTheirTextAndTalk()
	{
		TestNet net = Start();
		// Each panel is built under its prefab loaded from Resources, and the test later finds the
		// opened panel by path. consume and reward each get a RewardItem whose num is a label on
		// the same object.
		PhantomPanel phantom = Live(Build<PhantomPanel>(Resources.Load<GameObject>("UI/PhantomPanel").transform));
		phantom.consume.AddComponent<RewardItem>().num = phantom.consume.AddComponent<UILabel>();
		phantom.reward.AddComponent<RewardItem>().num = phantom.reward.AddComponent<UILabel>();
		Live(Build<TimedActivityPanel>(Resources.Load<GameObject>("UI/TimedActivityPanel").transform));
		net.Send(NpcTalk(77, "[panel]幻境_PhantomPanel[/panel][text]挑战幻境[/text][item]1001_2_1001_4[/item][text]-[/text][text]10_20[/text][button]免费领取_@free_双倍领取_@double_四倍领取_@four[/button]"));
		phantom = GameObject.Find("/PhantomPanel/PhantomPanel").GetComponent<PhantomPanel>();
		// The text tag 10_20 is expected to become two cost lines, 花费10元宝 and 花费20元宝, and the
		// second button label 双倍领取.
		Assert.Equal("幻境|挑战幻境|花费10元宝|花费20元宝|双倍领取", phantom.title.text + "|" + phantom.content.text + "|" + phantom.content2.text + "|" + phantom.content3.text + "|" + phantom.buttonLable2.text);
		// Item 1001 is named through the item table filled in Start, followed by its count from
		// the item tag.
		Assert.Contains("回城石[-][D59F59FF] x2", phantom.cNum.text);
		Click(phantom.DoubleGetReward);
		Assert.Equal("77 @double", Talk(net));

		net.Send(NpcTalk(78, "[panel]限时活动_TimedActivityPanel[/panel][text]每晚八点开启[/text][item][/item][text]奖励丰厚[/text][text]规则_打怪得分[/text][button]进入活动_@enter[/button]"));
		TimedActivityPanel timed = GameObject.Find("/TimedActivityPanel/TimedActivityPanel").GetComponent<TimedActivityPanel>();
		Assert.Equal("限时活动|每晚八点开启|奖励丰厚|规则|打怪得分|进入活动|True", timed.title.text + "|" + timed.content.text + "|" + timed.content3.text + "|" + timed.title2.text + "|" + timed.content2.text + "|" + timed.buttonLable.text + "|" + timed.button.activeSelf);
		Click(timed.OnEnterButtonClick);
		Assert.Equal("78 @enter", Talk(net));
		net.Stop();
	}
}
