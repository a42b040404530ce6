/*
 * Tests the companion feature: the controller state fed by Lua and gate messages, the main-screen
 * HUD, the creation window, the attribute, role, bag, skill, rune and soul-rank panels, and the
 * view of another player's companion. Each test starts a TestNet loopback and builds the UI root
 * and controller with UIRoot. It then assembles a panel with Prefab, which fills the panel's
 * widget fields with named children, and wakes it with Active. Server traffic goes in through Send
 * or SendLua, and outgoing requests are read back from net.Requests() and decoded with the names
 * and numbers each test passes. FrameLoop.Run and Step advance time wherever a panel refreshes on
 * a timer or coroutine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AFEngine;
using GameServer;
using InterMsg;
using Slave;
using UnityEngine;
using Xunit;

public class CompanionTests
{
	/// <summary>
	/// These are the field types Prefab fills in by itself, matched by exact type, so a field
	/// declared as any other type (a list, a prefab, another panel or a base class of these) stays
	/// for the test to set.
	/// </summary>
	static readonly Type[] WidgetTypes = { typeof(UILabel), typeof(UISprite), typeof(UITexture), typeof(UISlider), typeof(UIProgressBar),
		typeof(UIGrid), typeof(UIButton), typeof(UIEventTrigger), typeof(UIScrollView), typeof(Transform), typeof(GameObject) };

	// A widget of a prefab: a GameObject under parent with the component.
	static T W<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		// A null parent leaves the object at the scene root; passing false keeps the child's local
		// position at its default instead of keeping its world position.
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		// A GameObject always carries a Transform, so asking for Transform returns that one; every
		// other type is added fresh.
		T c = go.GetComponent<T>();
		return c != null ? c : go.AddComponent<T>();
	}

	// The component on an inactive root (a prefab still being filled in), its empty widget fields
	// set to widgets under the root named as the fields. Active(c) then wakes it.
	static T Prefab<T>(GameObject parent = null, string name = null) where T : Component
	{
		GameObject root = W<Transform>(parent, name ?? typeof(T).Name).gameObject;
		// The root is made inactive before the component goes on, so the component's start-up
		// waits until Active and sees the filled fields rather than nulls.
		root.SetActive(false);
		T c = root.AddComponent<T>();
		// GetFields without flags yields only public fields, so private widget fields are never
		// filled here.
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			// A field that is already set is left alone, and only exact WidgetTypes matches are
			// filled.
			if (f.GetValue(c) == null && Array.IndexOf(WidgetTypes, f.FieldType) >= 0)
			{
				// The child is named after the field, which lets the tests and the panels reach it
				// with transform.Find by that name.
				Transform t = W<Transform>(c.gameObject, f.Name);
				// A GameObject field gets the child itself, a Transform field its transform, and
				// any other listed type a new component of that type on the child.
				f.SetValue(c, f.FieldType == typeof(GameObject) ? t.gameObject : f.FieldType == typeof(Transform) ? t : t.gameObject.AddComponent(f.FieldType));
			}
		}
		return c;
	}

	/// <summary>
	/// Activates the object and steps one frame, so the start-up the frame loop runs on activation
	/// and on the first frame has happened before the test asserts.
	/// </summary>
	static T Active<T>(T c) where T : Component
	{
		c.gameObject.SetActive(true);
		FrameLoop.Step();
		return c;
	}

	// The UI root as the start makes it, and the companion's state.
	static void UIRoot()
	{
		// The global and the static instance are pointed at the same UIMsgReceive, because panels
		// reach it both ways and tests read UIMsgReceive.instance.Windows.
		Global.uiMsgReceive = new GameObject("UIRoot").AddComponent<UIMsgReceive>();
		UIMsgReceive.instance = Global.uiMsgReceive;
		// The tests afterwards read the companion state through SQCtrl.Instance.
		new GameObject("SQCtrl").AddComponent<SQCtrl>();
	}

	/// <summary>
	/// Puts one item of count 1 at pos, either in the given dictionary or in the main character's
	/// items, and registers its definition under typeId, replacing any earlier definition of that
	/// id.
	/// </summary>
	static void Item(int pos, int typeId, int itemType = 0, Dictionary<object, object> items = null)
	{
		(items ?? Global.mInterClient.mMainCharacter.mItems)[pos] = new InterItem { mTypeID = typeId, mPosition = pos, mZipNum = 1 };
		// Every definition gets quality 3 and mInnerID 5; the later "eq3" quality sprites and the
		// "item140101" tip name follow from this line.
		Global.mInterClient.mItemDesp2[typeId] = new InterItemDef { mTypeID = typeId, mItemType = itemType, mName = "item" + typeId, mQuality = 3, mInnerID = 5, SJshow_type = 1 };
	}

	// An item cell as the panels' prefabs hold it.
	static GameObject EquipItem<T>(GameObject parent, string name) where T : Component
	{
		// The cell is woken on its own without a frame step, so it is active when a panel clones
		// or finds it.
		T item = Prefab<T>(parent, name);
		item.gameObject.SetActive(true);
		return item.gameObject;
	}

	// The main screen's companion HUD; the photo and the state label sit on their buttons.
	static shenjiangscene Hud()
	{
		shenjiangscene hud = Prefab<shenjiangscene>();
		// The photo and the state label are moved under their own button objects because the tests
		// click transform.parent of each.
		hud.Photo.transform.SetParent(W<Transform>(hud.gameObject, "PhotoBtn"), false);
		hud.State.transform.SetParent(W<Transform>(hud.gameObject, "StateBtn"), false);
		return Active(hud);
	}

	/// <summary>
	/// Builds a GATE_ADD_SJ message of exactly 28 int fields, where the given values fill the first
	/// fields and the rest are 0. For example, AddSJ(0, 9, 200) yields 0, 9, 200 and then 25 zeros;
	/// any value past the 28th is dropped.
	/// </summary>
	static Script.Msg AddSJ(params int[] values)
	{
		Script.Msg msg = new Script.Msg { Cmd = MsgDefine.GATE_ADD_SJ };
		for (int i = 0; i < 28; i++)
			msg.Fields.Add(TestNet.F("int", i < values.Length ? values[i] : 0));
		return msg;
	}

	[Fact]
	public void CompanionStateTakesItsLuaMessagesRaisesEventsAndSendsRequests()
	{
		TestNet net = TestNet.Start();
		UIRoot();
		Hud();
		List<string> events = new List<string>();
		// MsgDispatch listeners are static, so the events list records what the two Lua messages
		// raise; the rune event's payload is appended so its value shows.
		MsgDispatch.AddListener("Slave_nLevelSpecified", p => events.Add("level"));
		MsgDispatch.AddListener("RUNE_FRESH_RP", p => events.Add("rune" + p));
		// A rune item at bag position 5, used further on as the devour source.
		Item(5, 140101, (int)Griditem.Item.TYPE.SJ_RUNE);

		net.SendLua(10058, 100, new Msg_S_C_Slave_Info { nID = 7, nJob = 100, nGender = 200, nLevel = 12, nState = 200 });
		FuWenMsg.Msg_S_C_FuWen_Pos_Info runes = new FuWenMsg.Msg_S_C_FuWen_Pos_Info();
		runes.fuwenPosList.Add(new FuWenMsg.sFuWenPosInfo { nPos = 2, nOpenState = 1 });
		net.SendLua(10057, 100, runes);

		SQCtrl sq = SQCtrl.Instance;
		Assert.Equal(new object[] { 7, 100, 12, 200 }, new object[] { sq.nID, sq.nJob, sq.nLevel, sq.nState });
		// The rune event fires with 2, the position of the opened hole.
		Assert.Equal(new[] { "level", "rune2" }, events);
		// The hole sent as position 2 is stored at index 1 of RuneRP.
		Assert.Equal(1, sq.RuneRP[1]);
		// Receiving the info for job 100 leaves exactly skills 101 and 109 in the skill table.
		Assert.Equal(new[] { 101, 109 }, new List<int>(SlaveSkill.skillDic.Keys));

		// The four calls run in order, and sent[0] to sent[3] are expected in that same order.
		sq.Set_Slave_State();
		sq.Slave_BagUse(5, 1);
		sq.Slave_Undress_Item(-200004);
		sq.FuWen_Devour(2, new List<int> { 5 });
		List<ByteArray> sent = net.Requests();
		// From state 200, Set_Slave_State asks for state 202.
		Assert.Equal(202, TestNet.LuaRequest<Msg_C_S_Set_Slave_State>(sent[0], "Slave", 101).nState);
		Assert.Equal(5, TestNet.LuaRequest<Msg_C_S_Slave_BagUse>(sent[1], "Slave", 102).nPos);
		Assert.Equal(-200004, TestNet.LuaRequest<Msg_C_S_Slave_Undress_Item>(sent[2], "Slave", 103).nPos);
		Assert.Equal(new List<int> { 5 }, TestNet.LuaRequest<FuWenMsg.Msg_C_S_FuWen_Devour>(sent[3], "FuWen", 101).posList);
		net.Stop();
	}

	[Fact]
	public void HudShowsTheCompanionCountsDownItsReviveAndOpensItsMenu()
	{
		TestNet net = TestNet.Start();
		UIRoot();
		shenjiangscene hud = Hud();

		// The HUD shows 50/200 for HP, which gives the 0.25 fill; the 0.25 of ExpSprite matches
		// 30/120 from these values.
		net.Send(AddSJ(0, 9, 200, 100, 12, 50, 200, 30, 120));
		// nState 201 puts the HUD into its dead state with a revive countdown of 2.
		net.SendLua(10058, 100, new Msg_S_C_Slave_Info { nID = 9, nLevel = 12, nPower = 345, nHP = 50, maxHP = 200, nState = 201, nReliveCd = 2 });

		Assert.True(hud.mContent.activeSelf);
		Assert.Equal("12", hud.Level.text);
		Assert.Equal("[ffc800]攻击力：345", hud.Power.text);
		Assert.Equal("50/200", hud.HPLabel.text);
		Assert.Equal(0.25f, hud.HPSprite.fillAmount);
		Assert.Equal(0.25f, hud.ExpSprite.fillAmount);
		Assert.Equal("阵亡", hud.State.text);
		// The countdown label still reads 2 after one second and is hidden once 3.5 seconds have
		// passed in all.
		FrameLoop.Run(1f);
		Assert.Equal("2", hud.reliveCd.text);
		Assert.True(hud.reliveCd.gameObject.activeSelf);
		FrameLoop.Run(2.5f);
		Assert.False(hud.reliveCd.gameObject.activeSelf);
		// When the countdown ends, the HUD asks for state 200 by itself.
		Assert.Equal(200, TestNet.LuaRequest<Msg_C_S_Set_Slave_State>(net.Requests()[0], "Slave", 101).nState);

		// Clicking the photo's parent button opens the afmenu window.
		UIEventListener.Get(hud.Photo.transform.parent.gameObject).OnClick();
		Assert.True(GameObject.Find("afmenu").activeSelf);
		net.Stop();
	}

	[Fact]
	public void HudRefusesAStateChangeDuringItsCooldown()
	{
		TestNet net = TestNet.Start();
		UIRoot();
		shenjiangscene hud = Hud();
		List<object> alerts = new List<object>();
		MsgDispatch.AddListener(32834, alerts.Add);
		net.SendLua(10058, 100, new Msg_S_C_Slave_Info { nID = 9, nState = 200 });

		GameObject stateButton = hud.State.transform.parent.gameObject;
		// The second click falls within the cooldown the first one started, so only one request
		// goes out.
		UIEventListener.Get(stateButton).OnClick();
		UIEventListener.Get(stateButton).OnClick();

		Assert.Single(net.Requests());
		// The alert goes out one frame after the refused click, so it appears only after this
		// step.
		FrameLoop.Step();
		Assert.Equal(new object[] { "神将出战时间冷却中！" }, alerts);
		// Cd2 shows the cooldown that the first click started.
		Assert.Equal("15", hud.Cd2.text);
		net.Stop();
	}

	[Fact]
	public void CreationSendsTheJobAndSexPicked()
	{
		TestNet net = TestNet.Start();
		UIRoot();
		shenjiangactivity win = Prefab<shenjiangactivity>();
		foreach (GameObject button in new[] { win.Job100, win.Job101, win.Job102, win.Nan, win.Nv })
			W<UISprite>(button, "Sprite");
		// Job102 is moved off the origin so the selection frame's move onto the picked button can
		// be seen.
		win.Job102.transform.localPosition = new Vector3(300, 0, 0);
		Active(win);

		UIEventListener.Get(win.Job102).OnClick();
		UIEventListener.Get(win.Nv).OnClick();
		UIEventListener.Get(win.BTObj).OnClick();

		Assert.Equal(new Vector3(300, 0, 0), win.SelectKuang.localPosition);
		Assert.Equal("dznv_shenjiang", win.Job102.transform.Find("Sprite").GetComponent<UISprite>().spriteName);
		Msg_C_S_Create_Slave msg = TestNet.LuaRequest<Msg_C_S_Create_Slave>(net.Requests()[0], "Slave", 100);
		// Picking job 102 and the Nv button yields nJob 102 and nGender 201.
		Assert.Equal(new[] { 102, 201 }, new[] { msg.nJob, msg.nGender });
		net.Stop();
	}

	[Fact]
	public void AttributeAndRoleSheetsShowTheCompanionItsBodyAndWeapon()
	{
		TestNet net = TestNet.Start();
		UIRoot();
		// A fresh temporary resource root holds the two files the role sheet loads, so Cloth and
		// Weapon get textures. The 5 is also the mInnerID that Item gives every definition.
		string dir = Path.Combine(Path.GetTempPath(), "companion-res-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "data/in"));
		Directory.CreateDirectory(Path.Combine(dir, "CommonTex"));
		File.WriteAllBytes(Path.Combine(dir, "data/in/5.png"), new byte[] { 1 });
		File.WriteAllBytes(Path.Combine(dir, "CommonTex/nv.bytes"), new byte[] { 2 });
		string resources = Resources.RootPath;
		// Resources.RootPath is a shared static, so it is restored in finally even when an assert
		// throws, and the directory is removed.
		Resources.RootPath = dir;
		try
		{
			SQCtrl.Instance.nGender = 201;
			// The item at position -200004 is the equipped slot that the role sheet's cell of the
			// same name shows.
			Item(-200004, 20001);
			net.Send(AddSJ(0, 9, 201, 101, 30, 80, 100, 40, 50, 1, 2, 3, 4, 10, 20));
			sjAttribute att = Active(Prefab<sjAttribute>());
			sjRolePanel role = Prefab<sjRolePanel>();
			// The cell is named after the equip position so the panel can find it by that name.
			EquipItem<sjequipitem>(role.EquipTran.gameObject, "-200004");
			Active(role);
			// The second message raises HP from 80 to 90 and sets the 23rd value to 1234. CRIT_R
			// then reads 12.34%, which is 1234 divided by 100, and HP_Slider reads 90/100 = 0.9.
			net.Send(AddSJ(0, 9, 201, 101, 30, 90, 100, 40, 50, 1, 2, 3, 4, 10, 20, 0, 0, 0, 0, 0, 0, 0, 1234));
			// The sheets refresh on a timer, so 0.2 seconds pass before the asserts.
			FrameLoop.Run(0.2f);

			Assert.Equal("90/100", att.HP.text);
			Assert.Equal(0.9f, att.HP_Slider.value);
			Assert.Equal("40/50", att.MP.text);
			Assert.Equal("10-20", att.DC.text);
			Assert.Equal("12.34%", att.CRIT_R.text);
			// Job 101, the fourth AddSJ value, shows the sprite fashi.
			Assert.Equal("fashi", role.mJob.spriteName);
			Assert.NotNull(role.Cloth.mainTexture);
			Assert.NotNull(role.Weapon.mainTexture);
			Assert.Equal("eq3", role.EquipTran.Find("-200004").GetComponent<sjequipitem>().Qua.spriteName);
		}
		finally
		{
			Resources.RootPath = resources;
			Directory.Delete(dir, true);
		}
		net.Stop();
	}

	[Fact]
	public void BagPagesTheCompanionItemsAndEquipsOneThroughItsTip()
	{
		TestNet net = TestNet.Start();
		UIRoot();
		// 26 items at positions 0 to 25, more than one page holds, so paging has something to
		// move.
		for (int i = 0; i < 26; i++)
			Item(i, 20001);
		sjBagPanel bag = Prefab<sjBagPanel>();
		for (int i = 0; i < 3; i++)
			bag.Pages.Add(W<UISprite>(bag.gameObject, i.ToString()));
		// The cell prefab that the bag clones for each item, one per position.
		bag.Item = EquipItem<sjequipitem>(null, "Item");
		Active(bag);

		Assert.Equal(26, bag.ItemTran.childCount);
		// Cell 25 sits at x 415 on a later page; after PageDown and 0.5 seconds the page container
		// sits at -415, bringing it into view.
		Assert.Equal(new Vector3(415, 0), bag.ItemTran.Find("25").localPosition);
		MsgDispatch.SendMsg("PageDown", null, true);
		Assert.Equal("page_1", bag.Pages[1].spriteName);
		FrameLoop.Run(0.5f);
		Assert.Equal(new Vector3(-415, 0), bag.Anim.transform.localPosition);

		UIEventListener.Get(bag.ItemTran.Find("25").gameObject).OnClick();
		// The item tip that the cell click opens holds the EquipButton, which sends the bag use
		// request for that cell.
		UIEventListener.Get(ItemTipPanel.Instance.transform.Find("EquipButton").gameObject).OnClick();
		Msg_C_S_Slave_BagUse use = TestNet.LuaRequest<Msg_C_S_Slave_BagUse>(net.Requests()[0], "Slave", 102);
		// Equipping from the tip uses position 25 with a count of 1 and closes the tip.
		Assert.Equal(new[] { 25, 1 }, new[] { use.nPos, use.nNum });
		Assert.False(ItemTipPanel.Instance.gameObject.activeSelf);
		net.Stop();
	}

	[Fact]
	public void SkillsListTheCompanionSkillsAndToggleAutoUse()
	{
		TestNet net = TestNet.Start();
		UIRoot();
		// The skill table depends on job 100 and soul grade 1 being set before InitSkill.
		SkillParam.Init();
		SQCtrl.Instance.nJob = 100;
		SQCtrl.Instance.whGrade = 1;
		SlaveSkill.InitSkill();
		sjSkillPanel panel = Prefab<sjSkillPanel>();
		sjskillitem prefab = Prefab<sjskillitem>(null, "Skill");
		prefab.gameObject.SetActive(true);
		panel.skillPrefab = prefab.gameObject;
		// UIButtonMessage calls the named method on the target, so a click on AutoButton reaches
		// the panel's Auto_Click.
		UIButtonMessage auto = panel.AutoButton.AddComponent<UIButtonMessage>();
		auto.target = panel.gameObject;
		auto.functionName = "Auto_Click";
		Active(panel);

		// Job 100 yields the two skills 101 and 109, and 109 shows the soul-rank condition it
		// still lacks.
		Assert.Equal(2, panel.Grid.transform.childCount);
		Assert.Equal("跳斩", panel.nowName.text);
		Assert.Equal("Lv.1", panel.nowLevel.text);
		Assert.Equal("二阶5级", panel.needLevel.text);
		Assert.Equal("[FF0000]激活需要武魂五阶[-]", panel.Grid.transform.Find("109").GetComponent<sjskillitem>().Tip.text);

		// The server first reports skill 101 at level 1 with auto use off, the third field.
		net.Send(new Script.Msg { Cmd = MsgDefine.GATE_ADD_SJ_SKILL, Fields = { TestNet.F("int", 101), TestNet.F("int", 1), TestNet.F("int", 0), TestNet.F("int", 0) } });
		auto.OnClick();
		ByteArray req = net.Requests()[0];
		Assert.Equal(16436, TestNet.Command(req));
		// The toggle request carries the skill id as an int and the new auto state 1 as a short.
		Assert.Equal(new[] { 101, 1 }, new[] { req.readInt(), req.readShort() });
		// The same skill, echoed with auto use 1, turns the label green and shows the check mark.
		net.Send(new Script.Msg { Cmd = MsgDefine.GATE_ADD_SJ_SKILL, Fields = { TestNet.F("int", 101), TestNet.F("int", 1), TestNet.F("int", 1), TestNet.F("int", 0) } });
		Assert.Equal("[00FF00]开启[-]", panel.Grid.transform.Find("101").GetComponent<sjskillitem>().Auto.text);
		Assert.True(panel.Gou.activeSelf);
		net.Stop();
	}

	[Fact]
	public void RunesShowTheHolesInlayThroughTheDialogAndShowATip()
	{
		TestNet net = TestNet.Start();
		UIRoot();
		// Two rune items in the bag, 140001 at position 5 and 140101 at position 0.
		Item(5, 140001, (int)Griditem.Item.TYPE.SJ_RUNE);
		Item(0, 140101, (int)Griditem.Item.TYPE.SJ_RUNE);
		sjRunePanel panel = Prefab<sjRunePanel>();
		panel.Item = EquipItem<sjequipitem>(null, "Item");
		// The panel writes its bonus text into these six labels; index 2 is asserted below.
		panel.addLab = new UILabel[6];
		for (int i = 0; i < 6; i++)
			panel.addLab[i] = W<UILabel>(panel.gameObject, "Add" + i);
		sjRuneUITipsPanel tip = Prefab<sjRuneUITipsPanel>(panel.gameObject, "Tip");
		tip.gameObject.SetActive(true);
		for (int i = 0; i < 2; i++)
		{
			sjRuneHole hole = Prefab<sjRuneHole>(panel.gameObject, "Hole" + i);
			// Each hole gets a Sprite child beside its button label and a UIButtonScale on its
			// button, because the hole uses both, and all holes share one tip.
			W<Transform>(hole.ButtonFont.transform.parent.gameObject, "Sprite");
			hole.Button.AddComponent<UIButtonScale>();
			hole.mTip = tip;
			hole.gameObject.SetActive(true);
			panel.Holes.Add(hole);
		}
		GemUIDialog dialog = Prefab<GemUIDialog>(panel.gameObject, "Confirm");
		dialog.m_prefab_item = W<CommonItemPro>(null, "Cell");
		// The dialog's cell prefab gets a BoxCollider so its clones can take clicks.
		dialog.m_prefab_item.gameObject.AddComponent<BoxCollider>();
		dialog.gameObject.SetActive(true);
		panel.ConfirmPanel = dialog;
		Active(panel);
		// Waking the panel asks the FuWen module for its holes with an empty string, and it lists
		// both runes in ItemTran.
		Assert.Equal("", TestNet.LuaRequest<string>(net.Requests()[0], "FuWen", 100));
		Assert.Equal(2, panel.ItemTran.childCount);

		FuWenMsg.Msg_S_C_FuWen_Pos_Info info = new FuWenMsg.Msg_S_C_FuWen_Pos_Info();
		info.fuwenPosList.Add(new FuWenMsg.sFuWenPosInfo { nPos = 1, nOpenState = 1 });
		info.fuwenPosList.Add(new FuWenMsg.sFuWenPosInfo { nPos = 2, nOpenState = 1, nFuWenId = 140101, nExp = 30, nExpMax = 100 });
		net.SendLua(10057, 100, info);
		// An open, empty hole offers inlay; a hole holding rune 140101 offers devour.
		Assert.Equal("镶嵌", panel.Holes[0].ButtonFont.text);
		Assert.Equal("吞噬", panel.Holes[1].ButtonFont.text);
		Assert.Equal("[00FF00]合击技能对战士职业伤害提高1%", panel.addLab[2].text);

		UIEventListener.Get(panel.Holes[1].BG).OnClick();
		// Clicking a filled hole shows its rune in the tip: the name coloured for quality 3 and
		// its exp of 30/100, which is 0.3 on the bar.
		Assert.Equal(Global.GetNameColor(3) + "item140101", tip.m_gemTip_Name.text);
		Assert.Equal("30/100", tip.m_gemTip_ExpText.text);
		Assert.Equal(0.3f, tip.m_gemTip_Exp.value);

		UIEventListener.Get(panel.Holes[0].Button).OnClick();
		// The inlay dialog opens one frame after the click.
		FrameLoop.Step();
		Assert.Equal("符文镶嵌", dialog.m_title.text);
		// OnClick is sent as a message because the cell reacts through a method of that name; the
		// first cell stands for the rune at bag position 5.
		dialog.m_itemRoot.GetChild(0).gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		dialog.m_button.OnClick();
		// Requests() again yields the devour at index 0, so the test expects it to return only
		// what was sent since its last call.
		FuWenMsg.Msg_C_S_FuWen_Devour devour = TestNet.LuaRequest<FuWenMsg.Msg_C_S_FuWen_Devour>(net.Requests()[0], "FuWen", 101);
		Assert.Equal(1, devour.nPos);
		Assert.Equal(new List<int> { 5 }, devour.posList);
		// The reply to 103 closes the dialog and adds a SucceedEffect to the window root.
		net.SendLua(10057, 103, new FuWenMsg.Msg_S_C_FuWen_Pos_Info());
		Assert.False(dialog.gameObject.activeSelf);
		Assert.NotNull(UIMsgReceive.instance.Windows.transform.Find("SucceedEffect"));
		net.Stop();
	}

	[Fact]
	public void SoulRankShowsItsViewAndUpgrades()
	{
		TestNet net = TestNet.Start();
		UIRoot();
		wuhunPanel panel = Prefab<wuhunPanel>();
		panel.mHelp.gameObject.AddComponent<UIEventTrigger>();
		for (int i = 0; i < 10; i++)
		{
			panel.Points.Add(Prefab<wuhunPoint>(panel.gameObject, "Point" + i));
			// The points are spread 50 apart so that positions tell them apart when Next is
			// checked.
			panel.Points[i].transform.localPosition = new Vector3(i * 50, 0);
			panel.Points[i].gameObject.SetActive(true);
		}
		Active(panel);
		List<ByteArray> asked = net.Requests();
		// Waking the panel sends two WuHun requests, 100 and 102, in that order.
		TestNet.LuaRequest<string>(asked[0], "WuHun", 100);
		TestNet.LuaRequest<string>(asked[1], "WuHun", 102);

		WuHunMsg.Msg_S_C_FirstPay_View view = new WuHunMsg.Msg_S_C_FirstPay_View { nRank = 2, nLevel = 3, nMana = 50, nNeedMana = 100, nNeedMoney = 1000, nProb = 60, nprobVip = 5 };
		view.curArrInfo.Add(new WuHunMsg.sArrtInfo { nAttrType = 1, nMinValue = 10, nMaxValue = 20 });
		view.nextArrInfo.Add(new WuHunMsg.sArrtInfo { nAttrType = 1, nMinValue = 12, nMaxValue = 24 });
		net.SendLua(10056, 1, view);
		// Rank 2 selects the sprite jie_02 and also sets the controller's whGrade to 2.
		Assert.Equal("jie_02", panel.WHLevel.spriteName);
		Assert.Equal("[ffefc9]武魂等级：二阶3级", panel.Level.text);
		Assert.Equal("[ff0000]50[-]/[BEB3A7]100", panel.LingQi.text);
		Assert.Equal("[ff0000]0[-]/[BEB3A7]1000", panel.Cost.text);
		Assert.Equal("10-20", panel.nowTran.Find("物理防御/Num").GetComponent<UILabel>().text);
		Assert.Equal(2, SQCtrl.Instance.whGrade);
		// At level 3, the Next marker sits on point 3.
		Assert.Equal(panel.Points[3].transform.position, panel.Next.position);

		UIEventListener.Get(panel.Button1).OnClick();
		TestNet.LuaRequest<string>(net.Requests()[0], "WuHun", 101);
		// A result of 1 to the upgrade shows the SucceedEffect.
		net.SendLua(10056, 3, new WuHunMsg.Msg_S_C_Level_Result { nResult = 1 });
		Assert.NotNull(UIMsgReceive.instance.Windows.transform.Find("SucceedEffect"));
		view.nLevel = 4;
		net.SendLua(10056, 1, view);
		FrameLoop.Run(1f);
		Assert.Equal("[ffefc9]武魂等级：二阶4级", panel.Level.text);
		// After level 4 and a second, point 2 is fully lit and Next has moved to point 4.
		Assert.Equal(1f, panel.Points[2].Light.fillAmount);
		Assert.Equal(panel.Points[4].transform.position, panel.Next.position);
		net.Stop();
	}

	[Fact]
	public void AnotherPlayersCompanionIsAskedByItsMasterAndShown()
	{
		TestNet net = TestNet.Start();
		UIRoot();
		OtherPlayerStatus.MasterName = "Bob";
		// The inspected master Bob's companion is a ghost with id 77; its equipped item sits in
		// the mini ghost's mInfoItems rather than in the main character's items.
		Global.mInterClient.mMap.mGhosts["77"] = new InterGhost { mID = 77, mName = "Bob-Guard" };
		InterGhost inspected = new InterGhost();
		Global.mInterClient.mMap.mMiniGhosts[77u] = inspected;
		Item(-200004, 20001, 0, inspected.mInfoItems);
		OthersjAttribute att = Prefab<OthersjAttribute>();
		att.roleEquipPanel = Prefab<OthersjRolePanel>(att.gameObject, "Role");
		EquipItem<Othersjequipitem>(att.roleEquipPanel.EquipTran.gameObject, "-200004");
		att.roleEquipPanel.gameObject.SetActive(true);
		Active(att);

		ByteArray req = net.Requests()[0];
		Assert.Equal(16433, TestNet.Command(req));
		// Waking the sheet asks command 16433 for the companion of the master named in
		// OtherPlayerStatus.MasterName.
		Assert.Equal("str:Bob", Script.ReadField(req, "str"));
		// The reply's second value, 77, names the ghost whose name and items the sheet shows.
		net.Send(AddSJ(55, 77, 201, 102, 30, 80, 100, 40, 50, 1, 2, 3, 4, 5, 6, 7, 8, 9, 11));
		FrameLoop.Run(0.2f);

		Assert.Equal("80/100", att.HP.text);
		Assert.Equal("9-11", att.SC.text);
		Assert.Equal("11", att.mPower.text);
		OthersjRolePanel role = att.roleEquipPanel;
		// The role panel shows level 30 and the ghost's name without its leading "Bob-", followed
		// by a line break.
		Assert.Equal("[FFF59F]Lv.30 Guard" + Environment.NewLine, role.Name.text);
		// Job 102 shows the sprite daoshi.
		Assert.Equal("daoshi", role.mJob.spriteName);
		Assert.Equal("eq3", role.EquipTran.Find("-200004").GetComponent<Othersjequipitem>().Qua.spriteName);
		net.Stop();
	}
}
