/*
 * Drives the chat, social, team and guild code end to end through TestNet: server messages are
 * built field by field with Msg and F and pushed with Send, protobuf replies go through SendLua,
 * and what the client sends is taken from Requests() and rendered as text by Req. UI panels are
 * built by Make, which fills a component's public widget fields with named child objects the way a
 * prefab would. FrameLoop.Step or Run moves time forward so updates and countdowns happen. Each
 * test starts a TestNet and stops it at its end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AFEngine;
using Common;
using Copy;
using GameServer;
using GroupMsg;
using InterMsg;
using UnityEngine;
using Xunit;

public class ChatSocialTests
{
	[Fact]
	public void ChatGoesOutAndIncomingChatSystemNoticesAndTipsShow()
	{
		// The start's UI root and map display; the hero enters a map, whose ground then loads.
		TestNet net = TestNet.Start(true);
		// Takes the requests the start has sent so far, so the Single below sees only the chat
		// request.
		net.Requests();
		UIMsgReceive ui = Global.uiMsgReceive;
		net.Send(WorldCombatTests.Hero(100), WorldCombatTests.Map());
		ChatMessage chat = Make<ChatMessage>("Chat", c => c.ChatText = ChatLine());
		// Incoming chat lines and floating tips are checked on this panel, so it must be in place
		// before the messages arrive.
		ui._ChatMessage = chat;

		net.client.WorldChat("hello", 4);
		// Req renders the request as its command followed by its fields, here a string and an int.
		Assert.Equal((int)NetCmd.WORLD_CHAT_REQUEST + " str:hello int:4", Req(net.Requests().Single(), "str", "int"));

		// The notice waits in the chat's queue when the chat line comes.
		net.Send(Msg(MsgDefine.GATE_SWINDOWINFO, F("int", 1), F("int", 0), F("str", "server notice")),
			Msg(MsgDefine.GATE_SWORLD_CHAT, F("uint", 9), F("int", 0), F("str", "S1-Bob"), F("str", "hi all"), F("int", 0)),
			Msg(16144, F("int64", 500), F("int64", 0), F("int", 0), F("int", 0), F("int", 0), F("int", 0), F("int64", 100), F("int", 0), F("int", 0), F("int", 0), F("int", 0), F("int", 0)),
			Msg(MsgDefine.GATE_SEXPCHANGE, F("int64", 10), F("int64", 99), F("int", 50), F("int", 1000), F("int", 100), F("int", 5)));

		Assert.Equal("hi all", ((Dictionary<object, object>)net.client.mChatHistroy.Single())["msg"]);
		string[] lines = chat.MessPanel.GetComponentsInChildren<ChatText>().Select(t => t.label.text).ToArray();
		Assert.Contains(lines, l => l.StartsWith("[ffde00][世界]") && l.Contains("S1-Bob") && l.Contains("hi all"));
		Assert.Contains(lines, l => l.StartsWith("[ff0000][系统]") && l.Contains("server notice"));
		Assert.Equal("[ffde00]经验 +50[-]", chat.m_killGainFloatingTips.label.text);
		Assert.Equal("[00ff00]获得金币x100[-]", chat.m_normalFloatingTips.label.text);
		// The notice's alert (32834) floats next.
		FrameLoop.Run(1.6f);
		Assert.Contains("server notice", chat.m_normalFloatingTips.label.text);
		net.Stop();
	}

	[Fact]
	public void SelectingAPlayerShowsItsPortraitAndItsButtonsSendTheirRequests()
	{
		TestNet net = TestNet.Start();
		UIMsgReceive ui = UiRoot();
		new GameObject("SQ").AddComponent<SQCtrl>();
		DisplayMap.mTarget = new GameObject("Me").AddComponent<DisplayObjectPlayer>();
		DisplayMap.mTarget.AttackTarget = Target(net, 5, 501, "S1-Bob");
		OtherPlayerStatus status = Make<OtherPlayerStatus>("Status", s => s.OtherButtonPanel.SetActive(false));
		List<object> friendAsks = Listen(32804);

		status.loadMsg(5);
		FrameLoop.Step();
		OtherSelectPlayerInfo info = status.SelectPlayerInfo;
		Assert.True(status.PortraitPanel.activeSelf && info.gameObject.activeSelf);
		Assert.False(ui.littleMap.RightTopPanel.activeSelf);
		// The numbers come from Target: hp 80 of 100 gives a fill of 0.8, and mp 30 of 60 comes
		// from the ghost entry.
		Assert.Equal("S1-Bob 30 80/100 0.8 30/60", info.labelName.text + " " + info.labelLevel.text + " " + info.labelCurrentHp.text + "/"
			+ info.labelMaxHp.text + " " + info.spriteHp.fillAmount + " " + info.labelCurrentMp.text + "/" + info.labelMaxMp.text);

		// Each button calls the named method on the status panel; OtherButton opens the button
		// panel, and the other five give the one 32804 dispatch and the four requests checked
		// below.
		foreach (string click in new[] { "OtherButton", "ClickInFriend", "ClickMaskFriend", "ClickInOpponent", "ClickTransactionClick", "ClickTeam" })
			Button(status.gameObject, click).OnClick();
		FrameLoop.Step();
		Assert.True(status.OtherButtonPanel.activeSelf);
		Assert.Equal(new object[] { "S1-Bob" }, friendAsks);
		// A request with no field left to read renders its type with nothing after it, as in
		// "int:" for the trade and team asks.
		Assert.Equal(new[] { (int)NetCmd.FRIEND_CHANGE + " str:S1-Bob int:20", (int)NetCmd.FRIEND_CHANGE + " str:S1-Bob int:50",
			(int)NetCmd.TRADE_INVITE + " str:S1-Bob int:", (int)NetCmd.FAST_TEAM + " str:S1-Bob int:" },
			net.Requests().Select(r => Req(r, "str", "int")));
		net.Stop();
	}

	[Fact]
	public void TargetingABossAsksForItsDropListAndShowsIt()
	{
		TestNet net = TestNet.Start();
		UiRoot();
		new GameObject("SQ").AddComponent<SQCtrl>();
		DisplayMap.mTarget = new GameObject("Me").AddComponent<DisplayObjectPlayer>();
		DisplayMap.mTarget.AttackTarget = Target(net, 9, 502, "Boss12");
		OtherPlayerStatus status = Make<OtherPlayerStatus>("Status", s =>
		{
			s.PortraitPanel.SetActive(false);
			s.SelectMonsterInfo.awards = new[] { Make<RewardItem>("a0", null, s.transform), Make<RewardItem>("a1", null, s.transform) };
		});

		FrameLoop.Step();
		Assert.True(status.PortraitPanel.activeSelf);
		Assert.Equal("Boss 30", status.SelectMonsterInfo.labelName.text + " " + status.SelectMonsterInfo.labelLevel.text);
		string module;
		int msgId;
		// LuaRequest decodes the one request as a protobuf message and hands back its module and
		// message id; the 3001 is the monid given to the ghost by Target.
		Msg_C_S_Send_Boss_Id ask = TestNet.LuaRequest<Msg_C_S_Send_Boss_Id>(net.Requests().Single(), out module, out msgId);
		Assert.Equal("Common 105 3001", module + " " + msgId + " " + ask.nMonId);

		Msg_S_C_Boss_Drop_List drops = new Msg_S_C_Boss_Drop_List();
		drops.droplist.Add(new sBossDropList { nItemId = 1001 });
		// One drop entry against two award slots: the first slot is shown and the second hidden.
		net.SendLua(10005, 9, drops);
		RewardItem[] awards = status.SelectMonsterInfo.awards;
		Assert.True(awards[0].gameObject.activeSelf);
		Assert.False(awards[1].gameObject.activeSelf);
		net.Stop();
	}

	[Fact]
	public void TeamListsShowTheirRowsAndTheRowMenuSendsJoinOrInvite()
	{
		TestNet net = TestNet.Start();
		UiRoot();
		TeamSystem_NomalMould mould = Make<TeamSystem_NomalMould>("Mould", m =>
		{
			m.others = new GameObject[0];
			m.ItemPrefab = TeamRow();
			// Five menu labels, of which the third (index 2) is the one the row menu fills and
			// clicks below.
			m.menupanel.buttons = new UILabel[5];
			for (int i = 0; i < 5; i++)
				m.menupanel.buttons[i] = Make<UILabel>("b" + i, null, m.menupanel.transform);
		});
		Make<TeamSystemPanel>("Team", p => p.NomalMould = mould);

		Msg_S_C_Group_Answer_Near_Group_Info teams = new Msg_S_C_Group_Answer_Near_Group_Info();
		teams.infoList.Add(new sGroupNearGroupInfo { strName = "S1-Bob", nLevel = 40, nJob = 101, nMemberCount = 5, nMaxMemberCount = 5, strGuildName = "S1-Dragons", nGroupID = 7 });
		// Near groups come as sub-id 1 and near players as sub-id 2 of the same module, and both
		// fill the same grid.
		net.SendLua(10060, 1, teams);
		Transform row = mould.Gird.GetChild(0);
		Assert.Equal("Bob 40 法师 [ff0000]5/5 Dragons", string.Join(" ", row.GetComponentsInChildren<UILabel>().Select(l => l.text)));
		UIEventListener.Get(row.Find("Btn_Clcik").gameObject).OnClick();
		Assert.Equal("申请入队", mould.menupanel.buttons[2].text);
		UIEventListener.Get(mould.menupanel.buttons[2].gameObject).OnClick();

		Msg_S_C_Group_Answer_Near_Player_Info players = new Msg_S_C_Group_Answer_Near_Player_Info();
		players.infoList.Add(new sGroupCommonInfo { strName = "S1-Amy", nLevel = 35, nJob = 100, nPower = 900, strGuildName = "" });
		net.SendLua(10060, 2, players);
		// The same first row is reused for the player list; the empty guild name leaves the fifth
		// label blank, so Trim drops the trailing space.
		Assert.Equal("Amy 35 战士 900", string.Join(" ", row.GetComponentsInChildren<UILabel>().Select(l => l.text)).Trim());
		UIEventListener.Get(row.Find("Btn_Clcik").gameObject).OnClick();
		UIEventListener.Get(mould.menupanel.buttons[2].gameObject).OnClick();

		Assert.Equal(new[] { (int)NetCmd.JOIN_GROUP + " int:7", (int)NetCmd.FAST_TEAM + " str:S1-Amy" },
			net.Requests().Select(r => Req(r, TestNet.Command(r) == (int)NetCmd.JOIN_GROUP ? "int" : "str")));
		net.Stop();
	}

	[Fact]
	public void GuildFriendTradeConsignMailAndChartMessagesFillTheLists()
	{
		TestNet net = TestNet.Start();
		List<object> mails = Listen(16361);

		net.Send(Msg(MsgDefine.GATE_SGUILDLIST2_ITEM, F("int", 1), F("str", "Dragons"), F("int", 12), F("str", "desp"), F("int", 50)),
			Msg(MsgDefine.GATE_APPLYFRIEND, F("str", "S1-Amy"), F("int", 1), F("int", 1), F("int", 100), F("int", 30), F("int", 0), F("int", 200), F("int", 900), F("int", 0), F("str", "Dragons")),
			Msg(MsgDefine.GATE_SNOTIFYTRADE, F("int", 100), F("int", 0), F("int", 0), F("str", "S1-Bob"), F("int", 0), F("int", 0), F("int", 0), F("int", 40)),
			Msg(MsgDefine.GATE_SLIST_SELL, F("int", 1), F("int", 0), F("int", 1), F("int", 1001), F("int", 0), F("str", "S1-Cid"), F("int", 3600), F("int", 1), F("int", 500)),
			Msg(MsgDefine.GATE_SSENDMAIL, F("int", 7), F("str", "Welcome"), F("int", 0)),
			Msg(MsgDefine.GATE_GET_CHART_INFO, F("int", 1), F("int", 0), F("int", 1), F("int", 3), F("str", "S1-Dan"), F("int", 60), F("int", 102), F("int", 2), F("int", 0), F("str", "Dragons"), F("int", 12345)));

		// 12 is the third field of the guild list item, after the index and the guild name.
		Assert.Equal(12, net.client.mGuildList["Dragons"].mMemberNumber);
		Assert.Equal(30, ((Dictionary<object, object>)net.client.mMainCharacter.mFriends["S1-Amy"])["level"]);
		Assert.Equal("S1-Bob", net.client.mMainCharacter.mTradeTarget);
		Assert.Equal("S1-Cid", ((Dictionary<object, object>)net.client.mConsignBuyData.Single())["DDconsigner"]);
		Assert.Equal("Welcome", ((Dictionary<string, object>)mails.Single())["strTitle"]);
		Assert.Equal("S1-Dan 3", net.client.mChartData.Single()["DDName"] + " " + net.client.mChartMyRank);
		net.Stop();
	}

	[Fact]
	public void TheApplyListMenuShowsItsRedPointAndAsksForTheGuildMembers()
	{
		TestNet net = TestNet.Start();
		UIMsgReceive ui = UiRoot();
		net.client.mMainCharacter.mGuildName = "Dragons";
		MenuInfo menu = Make<MenuInfo>("Menu", m => m.gameObject.AddComponent<UISprite>());
		menu.Controller = Make<AfMenuController>("Menus");
		menu.Item = new AfMenuItem { Name = "申请列表" };
		// The red point starts hidden, so the check after SetStatus shows that the status turned
		// it on.
		Assert.False(menu.singleRedPoint.activeSelf);

		ui.mNoticeSystem.SetStatus(1, "申请列表");
		FrameLoop.Step();
		Assert.True(menu.singleRedPoint.activeSelf);
		// The member list is asked for by the main character's guild name set above, with 100
		// after it.
		Assert.Equal((int)NetCmd.LIST_GUILD_MEMBER + " str:Dragons int:100", Req(net.Requests().Single(), "str", "int"));
		net.Stop();
	}

	[Fact]
	public void TheNightBattleBoardShowsTheRanksCountsDownAndLeavesByFly()
	{
		TestNet net = TestNet.Start();
		// mRankList is the row prefab that Init copies into the grid once for each rank entry.
		FightDragonCityOnNight board = Make<FightDragonCityOnNight>("Board", b => b.mRankList = Make<RankList>("Row").gameObject);
		Msg_S_C_Copy_Yzbl_Result result = new Msg_S_C_Copy_Yzbl_Result { nSelfRank = 2, nSelfScore = 80, nOutTime = 3 };
		result.rankList.Add(new sCopyMsgYzblRankInfo { nRank = 1, strPlayerName = "Amy", nLevel = 50, nJob = 101, nScore = 90 });
		result.rankList.Add(new sCopyMsgYzblRankInfo { nRank = 4, strPlayerName = "Bob", nLevel = 45, nJob = 100, nScore = 60 });

		board.Init(Proto(result));
		RankList[] rows = board.mGrid.GetComponentsInChildren<RankList>();
		// nOutTime 3 shows as "3秒", and 1.6 s later the label reads "2秒", one step lower.
		Assert.Equal("2 80 3秒", board.mMyRankingLab.text + " " + board.mMyIntergralLab.text + " " + board.mLeftTimeLab.text);
		// Rank 1 is drawn with the rank_num_1 sprite and red text, while rank 4 below shows its
		// number in a label.
		Assert.Equal("rank_num_1 [ff0000]Amy[-] [ff0000]法师[-]", rows[0].mRankSprite.spriteName + " " + rows[0].mPlayerName.text + " " + rows[0].mJob.text);
		Assert.Equal("4 Bob 战士 60", rows[1].mRankLabel.text + " " + rows[1].mPlayerName.text + " " + rows[1].mJob.text + " " + rows[1].mIntergral.text);
		FrameLoop.Run(1.6f);
		Assert.Equal("2秒", board.mLeftTimeLab.text);

		Button(board.gameObject, "OnSure").OnClick();
		Assert.Equal((int)NetCmd.FLY + " str:any int:0 int:0 int:1 str:\"\" int:10", Req(net.Requests().Single(), "str", "int", "int", "int", "str", "int"));
		net.Stop();
	}

	[Fact]
	public void InspectingAPlayerAsksForItAndFillsSpiritLevelsAndGear()
	{
		TestNet net = TestNet.Start();
		UIMsgReceive ui = UiRoot();
		OtherSpirit page = Make<OtherSpirit>("Spirit", p => p.Init("S1-Bob"));
		FrameLoop.Step();
		// The loading tip shows while the inspect request waits for its answer and is gone once
		// the answer has arrived.
		Assert.True(ui.LoadingTip.activeSelf);
		Assert.Equal((int)NetCmd.INFO_PLAYER_REQUEST + " str:S1-Bob", Req(net.Requests().Single(), "str"));

		Script.Msg item = Msg(MsgDefine.GATE_SINFO_ITEM_CHANGE, F("int", 5), F("int", -36), F("int", 2001));
		Script.Msg info = Msg(MsgDefine.GATE_RESINFOPLAYER, F("uint", 5), F("str", "S1-Bob"), F("str", ""), F("int", 0), F("str", ""), F("int", 200), F("int64", 0));
		for (int i = 0; i < 25; i++)
			item.Fields.Add(F("int", 0));
		// 19 ints from reborn level to time level (job third), 8 spirit levels, 12 more (level second).
		for (int i = 0; i < 39; i++)
			info.Fields.Add(F("int", i == 2 ? 101 : i >= 19 && i < 27 ? i - 18 : i == 28 ? 30 : 0));
		net.Send(item, info);

		Assert.Equal("1 2 3 4 5 6 7 8", string.Join(" ", new[] { page.labelLevel, page.labelHpLevel, page.labelMacLevel, page.labelMacMaxLevel,
			page.labelAcLevel, page.labelAcMaxLevel, page.labelAttackLevel, page.labelAllAttackLevel }.Select(l => l.text)));
		Assert.Equal("mogong", page.gezhonggongSprite.spriteName);
		Assert.Equal(2001, page.equip1.mItem.mTypeID);
		// Only one item message was sent, so the second gear slot stays without an item.
		Assert.Null(page.equip2.mItem);
		Assert.Equal("S1-Bob 30", page.charaterOption.labelName.text + " " + page.charaterOption.labelLevel.text);
		Assert.False(ui.LoadingTip.activeSelf);
		net.Stop();
	}

	[Fact]
	public void AChatMessageOver511CharactersGoesOutCutTo511()
	{
		TestNet net = TestNet.Start();

		net.client.PrivateChat("S1-Bob", new string('a', 600), 0);

		ByteArray sent = net.Requests().Single();
		// The 600-character text leaves with only its first 511 characters, between the name and
		// the trailing int.
		Assert.Equal((int)NetCmd.PRIVATE_CHAT_REQUEST + " str:S1-Bob str:" + new string('a', 511) + " int:0", Req(sent, "str", "str", "int"));
		net.Stop();
	}

	static Script.Field F(string type, object value)
	{
		return TestNet.F(type, value);
	}

	static Script.Msg Msg(int cmd, params Script.Field[] fields)
	{
		Script.Msg m = new Script.Msg { Cmd = cmd };
		m.Fields.AddRange(fields);
		return m;
	}

	// The command and the given fields of a request, as the server's log writes them.
	static string Req(ByteArray r, params string[] types)
	{
		// For each requested type, a field is read while rpos is below wpos; past the end only
		// "type:" is written, so the missing fields still show in the string.
		return TestNet.Command(r) + " " + string.Join(" ", types.Select(t => r.rpos < r.wpos ? Script.ReadField(r, t) : t + ":"));
	}

	static MemoryStream Proto<T>(T message)
	{
		// Serialize writes into the stream and leaves its Position at the end of the written
		// bytes; the stream is handed on as it is.
		MemoryStream ms = new MemoryStream();
		ProtoBuf.Serializer.Serialize(ms, message);
		return ms;
	}

	static List<object> Listen(int id)
	{
		List<object> got = new List<object>();
		// Every value dispatched under this id is appended to the returned list, in arrival order.
		MsgDispatch.AddListener(id, got.Add);
		return got;
	}

	static UIButtonMessage Button(GameObject target, string function)
	{
		// A separate object whose OnClick calls the named method on the target object.
		UIButtonMessage b = new GameObject(function).AddComponent<UIButtonMessage>();
		b.target = target;
		b.functionName = function;
		return b;
	}

	// The UI root as the start makes it, with the small map the scene gives it.
	static UIMsgReceive UiRoot()
	{
		UIMsgReceive ui = new GameObject("UIRoot").AddComponent<UIMsgReceive>();
		// Both the global and the class's instance field point at the new root, so code reading
		// either one sees the same UI.
		Global.uiMsgReceive = UIMsgReceive.instance = ui;
		ui.littleMap = Make<LittleMap>("LittleMap");
		return ui;
	}

	// A ghost on the map with its display object on the middle layer.
	static DisplayObjectPlayer Target(TestNet net, uint id, int type, string name)
	{
		// A fresh middle layer on each call, holding only this one display object under its id.
		DisplayMap.mLayerMid = new MapLayer();
		DisplayObjectPlayer p = new GameObject(name).AddComponent<DisplayObjectPlayer>();
		p.mID = p.mParam = id;
		p.mObjectType = type;
		p.mName = name;
		p.mLevel = 30;
		p.mCurHp = 80;
		p.mMaxHp = 100;
		DisplayMap.mLayerMid.mObjects[id] = p;
		// The ghost is keyed by the id as a string and carries the mp, max mp and monid that the
		// panels and requests read.
		net.client.mMap.mGhosts[id.ToString()] = new InterGhost { mID = id, mName = name, mHp = 80, mMp = 30, mMaxMp = 60, mClientDoAction = 1, monid = 3001 };
		return p;
	}

	// The chat line prefab: its label has a child "Label" that ChatMessage shows on short lines.
	static GameObject ChatLine()
	{
		ChatText line = Make<ChatText>("ChatText");
		// The child "Label" is placed under the label's own transform, not under the line.
		new GameObject("Label").transform.parent = line.label.transform;
		return line.gameObject;
	}

	// A row of the team lists, its children named as TeamSystem_NomalMould finds them.
	static GameObject TeamRow()
	{
		GameObject row = new GameObject("Row");
		// Each label gets the exact child name the mould looks up, spellings included.
		foreach (string label in new[] { "FristLabel", "SecondLabel", "ThreeLabel", "fourLabel", "FiveLabel" })
			Make<UILabel>(label, null, row.transform);
		new GameObject("SelectMark").transform.parent = row.transform;
		new GameObject("Btn_Clcik").transform.parent = row.transform;
		return row;
	}

	static T Make<T>(string name, Action<T> setup = null, Transform parent = null) where T : Component
	{
		// The typed setup is wrapped so the untyped builder can call it with a Component.
		return (T)Make(typeof(T), name, parent, setup == null ? null : (Action<Component>)(c => setup((T)c)), 0);
	}

	// Builds a component as its prefab would: each unset widget field (game objects, transforms,
	// NGUI widgets and the game's own components) gets a child of the field's name; setup then runs
	// before the object wakes.
	static Component Make(Type type, string name, Transform parent, Action<Component> setup, int depth)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (parent != null)
			go.transform.parent = parent;
		Component c = go.AddComponent(type);
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Fields already set, for example by their initializers, are kept, and below the third
			// nesting level no more children are made, which ends the recursion.
			if (f.GetValue(c) != null || depth > 2)
				continue;
			if (f.FieldType == typeof(GameObject) || f.FieldType == typeof(Transform))
			{
				GameObject child = new GameObject(f.Name);
				child.transform.parent = go.transform;
				// A Transform field gets the child's transform, a GameObject field the child
				// itself.
				f.SetValue(c, f.FieldType == typeof(Transform) ? (object)child.transform : child);
			}
			else if (typeof(MonoBehaviour).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.FieldType != type && f.FieldType != typeof(DisplayObjectPlayer))
				f.SetValue(c, Make(f.FieldType, f.Name, go.transform, null, depth + 1));
		}
		if (setup != null)
			setup(c);
		go.SetActive(true);
		return c;
	}
}
