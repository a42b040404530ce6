/*
 * Feeds server messages built by M, Desc and Item into a TestNet client, then checks what that
 * produces. The checks look at the client's item state, at payloads collected from MsgDispatch by
 * Listen, at widget text, and at the requests returned by net.Requests. W, Slot and Build stand in
 * for prefabs. They build widget trees under an inactive root and fill each field the code under
 * test reads, and the root is then activated. Each test starts its own TestNet and stops it at the
 * end. FrameLoop.Step or Run advances frames so that frame-driven work runs before the asserts.
 */
using System.Collections.Generic;
using System.Reflection;
using AFEngine;
using GameServer;
using InterMsg;
using UnityEngine;
using Xunit;

public class ItemsTests
{
	// A server message; ints, longs (int64) and strings, nested arrays flattened.
	static Script.Msg M(int cmd, params object[] fields)
	{
		// The command goes in Cmd; the fields are added in argument order, so a field's index is
		// its place in the flattened argument list.
		Script.Msg m = new Script.Msg { Cmd = cmd };
		Add(m, fields);
		return m;
	}

	/// <summary>
	/// Flattens nested object[] arrays recursively and tags each value by its runtime type: string
	/// gives "str", long gives "int64" and anything else gives "int". For example, M(5, "a", Z(2),
	/// 0L) gives four fields tagged str, int, int, int64.
	/// </summary>
	static void Add(Script.Msg m, object[] fields)
	{
		foreach (object f in fields)
		{
			if (f is object[])
				Add(m, (object[])f);
			else
				m.Fields.Add(TestNet.F(f is string ? "str" : f is long ? "int64" : "int", f));
		}
	}

	/// <summary>
	/// Boxed int zeros, used as padding. Add flattens the array, so Z(10) adds ten "int" fields and
	/// Z(0) adds none.
	/// </summary>
	static object[] Z(int n)
	{
		object[] z = new object[n];
		for (int i = 0; i < n; i++)
			z[i] = 0;
		return z;
	}

	// An item definition as GATE_SITEMDESC carries it; the fields not given are 0 or empty.
	internal static Script.Msg Desc(int typeId, string name, int subType, int dc, int dcMax, int power = 0, int ac = 0)
	{
		// The field order is fixed: name, "desp", typeId, ten zeros, ac, three zeros, dc, dcMax,
		// twelve zeros, subType, and so on. Adding or removing one argument shifts every later
		// field. The "desp" text comes back in the potion's Desp section, and ac holds the 50
		// shown as the potion's heal value.
		return M(MsgDefine.GATE_SITEMDESC, name, "desp", typeId, Z(10), ac, Z(3), dc, dcMax, Z(12), subType, Z(8),
			1, power, 2, Z(4), "", "", Z(4), "", Z(29));
	}

	// A bag item as GATE_ITEM_OWNERCHANGE carries it.
	static Script.Msg Item(int pos, int typeId, int zip, int remain = 0, int flags = 0)
	{
		// Layout: pos, typeId, three zeros, remain, flags, thirteen zeros, zip, eleven zeros. The
		// tests use zip as the stack count: stacks of 5 and 2 of type 1001 give CountItemNumber 7.
		// A flags value of 1 gives the bound-item alert, and remain 3600 gives the "0:59:"
		// countdown.
		return M(MsgDefine.GATE_ITEM_OWNERCHANGE, pos, typeId, Z(3), remain, flags, Z(13), zip, Z(11));
	}

	// A widget on a new child of parent (a new root when parent is null), named as given.
	static T W<T>(Transform parent, string name = null) where T : Component
	{
		GameObject go = new GameObject(name ?? typeof(T).Name);
		if (parent != null)
			go.transform.SetParent(parent, false);
		// When T is Transform, the new GameObject already carries one, so GetComponent returns it
		// instead of adding a second.
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	static List<object> Listen(int id)
	{
		List<object> got = new List<object>();
		// Each payload dispatched under id is appended in dispatch order. Listen is called before
		// net.Send, so payloads raised while the messages are handled are caught.
		MsgDispatch.AddListener(id, got.Add);
		return got;
	}

	[Fact]
	public void ItemMessagesFillTheBagAndTheDefinitionsAndRaiseTheBagEvent()
	{
		TestNet net = TestNet.Start();
		List<object> changes = Listen(16134);

		// The asserts tie fields to state: the 4 in the 16388 message becomes mUpgradeCount, and
		// the 1, 8, 30001 of 16409 land in mItemsTypeDic[1][8].
		net.Send(Desc(30001, "布衣", 7, 5, 10), Item(3, 30001, 1),
			M(16388, 0, 30001, 3, 4, 1, 9, Z(24), 0L),
			M(MsgDefine.GATE_SITEMPLUSDESP, 1, 30001, Z(34)),
			M(16409, 1, 8, 30001, Z(28), 0L, 0, 0, 0L));

		InterItemDef def = net.client.mItemDesp2[30001];
		InterItem item = (InterItem)net.client.mMainCharacter.mItems[3];
		Assert.Equal("布衣", def.mName);
		Assert.Single(def.mPlusA);
		Assert.Equal(7, item.mSubType);
		Assert.Equal(4, item.mUpgradeCount);
		Assert.Equal(30001, net.client.mMainCharacter.mItemsTypeDic[1][8].mTypeID);
		// Two payloads have been raised so far: one for the bag item at position 3 and one for
		// position 8 from the 16409 message.
		Assert.Equal(new[] { 3, 8 }, changes.ConvertAll(c => ((Dictionary<string, int>)c)["position"]));

		// Removes the item at position 3, and the payload raised for the removal carries position
		// -1.
		net.Send(M(16402, 0, 1, 0, 3));
		Assert.False(net.client.mMainCharacter.mItems.ContainsKey(3));
		Assert.Equal(-1, ((Dictionary<string, int>)changes[2])["position"]);
		net.Stop();
	}

	[Fact]
	public void ItemTipsGiveTheSectionsOfAnEquipmentAGemAndAPotionAsNguiText()
	{
		TestNet net = TestNet.Start();
		net.Send(Desc(30001, "布衣", 0, 5, 10, 300), Desc(30002, "旧衣", 0, 3, 8, 200), Desc(130001, "攻击魂石", 100, 2, 4),
			Desc(1001, "金创药", 1, 0, 0, 0, 50), Item(3, 30001, 1), Item(-6, 30002, 1), Item(4, 1001, 5));
		Dictionary<object, object> items = net.client.mMainCharacter.mItems;
		Dictionary<int, InterItemDef> defs = net.client.mItemDesp2;

		// This compares the item at 3 with the one worn at -6: power 300 against 200, and attack
		// 5-10 against 3-8. That comparison is why the values come back green with an up arrow.
		Dictionary<string, string> equip = net.client.ItemTip((InterItem)items[3], defs[30001], (InterItem)items[-6], defs[30002], true, true, false);
		Dictionary<string, string> gem = net.client.ItemTip(null, defs[130001], null, null, false, false, false);
		Dictionary<string, string> potion = net.client.ItemTip((InterItem)items[4], defs[1001], null, null, false, false, false);

		Assert.Equal("[00ff00]战斗力:300 ↑[-]", equip["Power"]);
		// TipStringHander is applied to both sides, so the expected text is compared after the
		// same processing the panel does.
		Assert.Equal("[f29e0e]基础属性[-]\n[ffffff]物理攻击: [-][00ff00]5[-][00ff00]-10[-]", Global.TipStringHander(equip["Attribute"]));
		Assert.Equal("[ffd700]出售价格：1金币[-]", equip["SellPrice"]);
		// The gem has no item and nothing to compare against, so its 2-4 attack comes back in
		// white.
		Assert.Equal("[f29e0e]基础属性[-]\n[ffffff]物理攻击: [-][ffffff]2[-][ffffff]-4[-]", Global.TipStringHander(gem["Attribute"]));
		Assert.Equal("[c8b48c]恢复生命：[-][ffffff]50[-]", potion["Dissipative"]);
		Assert.Equal("[f29e0e]物品描述[-]\n[c8c8c8]desp[-]", Global.TipStringHander(potion["Desp"]));
		net.Stop();
	}

	[Fact]
	public void TheItemTipShowsTheSectionsOfItsItemComparedWithTheWornOne()
	{
		TestNet net = TestNet.Start();
		net.Send(Desc(30001, "布衣", 0, 5, 10, 300), Desc(30002, "旧衣", 0, 3, 8, 200), Item(3, 30001, 1), Item(-6, 30002, 1));

		// The arguments are the bag item at 3, its type 30001, and -6 as the worn position to
		// compare with.
		ItemTipPanel.Instance.Init((InterItem)net.client.mMainCharacter.mItems[3], 30001, string.Empty, true, true, -6, false);
		// The panel's text holds the Power and Attribute sections joined by a newline, with the
		// same content ItemTip gave in the previous test.
		Assert.Contains("[00ff00]战斗力:300 ↑[-]\n[f29e0e]基础属性[-]\n[ffffff]物理攻击: [-][00ff00]5[-][00ff00]-10[-]", ItemTipPanel.Instance.mDesp.text);
		net.Stop();
	}

	// The chat window's panel, as the menu window holds it: keeps what the window is opened with.
	class ChatProbe : CustomBehavior
	{
		/// <summary>
		/// Static, so the test can read what the window was opened with without a reference to the
		/// component ShowItem's window creates.
		/// </summary>
		public static object opened;

		public override void Init(object param)
		{
			opened = param;
		}
	}

	[Fact]
	public void ItemActionsAskTheConfirmWindowThenSendTheirRequests()
	{
		TestNet net = TestNet.Start();
		List<object> confirms = Listen(32879);
		net.Send(Desc(1001, "金创药", 1, 0, 0), Item(4, 1001, 5), Item(7, 1001, 2));
		Dictionary<object, object> items = net.client.mMainCharacter.mItems;
		// Stacks at positions 4 and 7 hold 5 and 2, giving 5 + 2 = 7.
		Assert.Equal(7, ItemUtil.CountItemNumber(1001));
		Assert.True(ItemUtil.IsValidJob(1001) && ItemUtil.IsValidSex(1001));
		// 1002 has no definition sent, and the job check is false for it.
		Assert.False(ItemUtil.IsValidJob(1002));

		ItemUtil.DivideItem((InterItem)items[7], null);
		ItemUtil.DestroyItem((InterItem)items[4]);
		ItemUtil.DiscardItem((InterItem)items[7]);
		FrameLoop.Step();
		// Three actions produce only two confirms, destroy and discard. The divide request is
		// therefore queued before any click, which gives the sent order divide, destroy, drop.
		Assert.Equal(2, confirms.Count);
		Assert.Equal("EquipDiscard", ((ConfirmWindowParam)confirms[1]).selectKey);
		((ConfirmWindowParam)confirms[0]).clickbutton(true);
		((ConfirmWindowParam)confirms[1]).clickbutton(true);
		List<ByteArray> sent = net.Requests();
		Assert.Equal(new[] { (int)NetCmd.DIVIDE_ITEM, (int)NetCmd.DESTORY_ITEM, (int)NetCmd.DROP_ITEM }, sent.ConvertAll(TestNet.Command));
		// Payloads, in order: divide sends position 7 and count 1, destroy sends position 4 and
		// type 1001, and drop sends position 7 and type 1001.
		Assert.Equal(new[] { 7, 1, 4, 1001, 7, 1001 }, new[] { sent[0].readInt(), sent[0].readInt(), sent[1].readInt(), sent[1].readInt(), sent[2].readInt(), sent[2].readInt() });

		// The probe is added to the loaded menu prefab, so the window ShowItem opens passes its
		// parameter to ChatProbe.Init.
		Resources.Load<GameObject>("UI/afmenu").AddComponent<ChatProbe>();
		ItemUtil.ShowItem((InterItem)items[4]);
		FullShieldWindowMsg chat = (FullShieldWindowMsg)ChatProbe.opened;
		Assert.Equal("聊天", chat.title);
		// The link text holds the position and the item's name between "##" markers.
		Assert.Equal("##4,金创药##", chat.subparam["name"]);
		net.Stop();
	}

	[Fact]
	public void ABoundItemIsNotDiscarded()
	{
		TestNet net = TestNet.Start();
		List<object> alerts = Listen(32834);
		List<object> confirms = Listen(32879);
		// flags is 1 here, and that bound item draws an alert instead of a confirm.
		net.Send(Desc(1001, "金创药", 1, 0, 0), Item(4, 1001, 5, 0, 1));

		ItemUtil.DiscardItem((InterItem)net.client.mMainCharacter.mItems[4]);
		FrameLoop.Step();

		Assert.Equal(new object[] { "亲，绑定物品不能丢弃哦！" }, alerts);
		Assert.Empty(confirms);
		// Nothing is sent for a refused discard, so the request list stays empty.
		Assert.Empty(net.Requests());
		net.Stop();
	}

	// A gem slot as its prefab holds it: the button with its face and caption, the gem cell, the tip.
	static GemItem Slot(Transform parent)
	{
		GemItem slot = W<GemItem>(parent);
		slot.m_button = W<UIButton>(slot.transform);
		W<UISprite>(slot.m_button.transform);
		W<UILabel>(slot.m_button.transform);
		slot.m_item = W<Treasure_ResultItem>(slot.transform);
		slot.m_item.ico = W<UITexture>(slot.m_item.transform);
		slot.m_item.Quality = W<UITexture>(slot.m_item.transform);
		slot.m_item.Loading = W<Transform>(slot.m_item.transform, "Loading").gameObject;
		slot.m_tip = W<Transform>(slot.transform, "Tip").gameObject;
		return slot;
	}

	static string Caption(GemItem slot)
	{
		// Returns the first UILabel under the button, which Slot builds with exactly one.
		return slot.m_button.GetComponentInChildren<UILabel>().text;
	}

	[Fact]
	public void GemSlotsShowTheGemsAndThePickerInlaysOrDevoursTheGemPicked()
	{
		TestNet net = TestNet.Start();
		// A unique directory for each run, so the definition file written below cannot collide
		// with another run's.
		string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "gemdefs" + System.Guid.NewGuid());
		System.IO.Directory.CreateDirectory(dir);
		System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "gemstonedef.winner"), "{" +
			"\"130001\": {\"id\": \"130001\", \"type\": \"100\", \"name\": \"1级攻击魂石\", \"level\": \"1\", \"next_id\": \"130002\", \"exp\": \"10\", \"give_exp\": \"10\", \"attmin\": \"5\", \"attmax\": \"10\", \"acmin\": \"0\", \"acmax\": \"0\", \"macmin\": \"0\", \"macmax\": \"0\", \"hp\": \"0\"}," +
			"\"130101\": {\"id\": \"130101\", \"type\": \"101\", \"name\": \"1级物防魂石\", \"level\": \"1\", \"next_id\": \"0\", \"exp\": \"0\", \"give_exp\": \"10\", \"attmin\": \"0\", \"attmax\": \"0\", \"acmin\": \"3\", \"acmax\": \"6\", \"macmin\": \"0\", \"macmax\": \"0\", \"hp\": \"0\"}}");
		string assets = Global.ASSERT_PATH;
		// The loader reads from ASSERT_PATH. The path is pointed at the temporary directory only
		// until the load is seen to finish, then restored for the rest of the test.
		Global.ASSERT_PATH = dir + "/";
		InterGemDef.LoadData(null, true);
		// RunUntil steps frames until the check holds or its limit of 5 is reached. 130101 is the
		// second entry in the file.
		Assert.True(FrameLoop.RunUntil(() => InterGemDef.GetData(130101) != null, 5));
		Global.ASSERT_PATH = assets;
		// The worn sword is at -4, two attack gems sit at bag position 5 and one defence gem at 6.
		// Message 16404 places gem 130001 on position -4.
		net.Send(Desc(130001, "1级攻击魂石", 100, 5, 10), Desc(130101, "1级物防魂石", 101, 0, 0), Desc(20001, "木剑", 0, 2, 5),
			Item(-4, 20001, 1), Item(5, 130001, 2), Item(6, 130101, 1), M(16404, 0, -4, 130001, 0, 0, 0));

		// The panel as its prefab holds it: slots, one position widget, and the picker with its cell prefab.
		Transform ui = W<Transform>(null, "UI");
		// The root stays inactive while the tree is filled in and is activated later, so
		// components first run with every field already set.
		ui.gameObject.SetActive(false);
		GemUIPanel panel = W<GemUIPanel>(ui);
		for (int i = 0; i < 4; i++)
			panel.m_gemItems.Add(Slot(panel.transform));
		GemUIItemWidget widget = W<GemUIItemWidget>(panel.transform);
		widget.Icon = W<UISprite>(widget.transform);
		widget.Label = W<UILabel>(widget.transform, "Label");
		widget.Level = W<UILabel>(widget.transform, "Level");
		widget.Lock = W<Transform>(widget.transform, "Lock").gameObject;
		widget.RedPoint = W<Transform>(widget.transform, "RedPoint").gameObject;
		widget.GemRoot = W<Transform>(widget.transform, "Gems");
		for (int i = 0; i < 4; i++)
			W<UITexture>(widget.GemRoot, "Gem" + i);
		panel.m_posWidgets.Add(widget);
		GemUIDialog dialog = panel.m_dialog = W<GemUIDialog>(ui);
		dialog.gameObject.SetActive(false);
		dialog.m_button = W<UIButton>(dialog.transform);
		dialog.m_bg = W<UIEventTrigger>(dialog.transform);
		dialog.m_selected = W<Transform>(dialog.transform, "Selected");
		dialog.m_scrollView = W<UIScrollView>(dialog.transform);
		dialog.m_itemRoot = W<UIGrid>(dialog.m_scrollView.transform).transform;
		dialog.m_title = W<UILabel>(dialog.transform, "Title");
		dialog.m_buttonText = W<UILabel>(dialog.m_button.transform);
		dialog.m_selectedGem = W<UILabel>(dialog.transform, "SelectedGem");
		Transform prefabs = W<Transform>(ui, "Prefabs");
		prefabs.gameObject.SetActive(false);
		dialog.m_prefab_item = W<CommonItemPro>(prefabs);
		dialog.m_prefab_item.gameObject.AddComponent<BoxCollider>();
		dialog.m_prefab_item.m_lbl_num = W<UILabel>(dialog.m_prefab_item.transform);
		dialog.m_prefab_selected = W<Transform>(prefabs, "Tick").gameObject;
		// Requests returns what was sent since its last call, as the repeated [0] reads below rely
		// on. This call clears out earlier requests so that index 0 is the panel's own.
		net.Requests();
		ui.gameObject.SetActive(true);
		FrameLoop.Step();

		// The panel's first request on activation is a GemStone Lua request of kind 100.
		TestNet.LuaRequest<string>(net.Requests()[0], "GemStone", 100);
		Assert.Equal(new[] { "吞噬", "镶嵌" }, new[] { Caption(panel.m_gemItems[0]), Caption(panel.m_gemItems[1]) });
		// Only the second slot shows its tip.
		Assert.True(panel.m_gemItems[1].m_tip.activeSelf && !panel.m_gemItems[0].m_tip.activeSelf);
		Assert.Equal("1", widget.Level.text);
		Assert.False(widget.Lock.activeSelf);

		panel.m_gemItems[1].m_button.OnClick();
		Assert.Equal("魂石镶嵌", dialog.m_title.text);
		// The picker fills its grid with 16 cells, whether or not a gem fills them.
		Assert.Equal(16, dialog.m_itemRoot.childCount);
		dialog.m_itemRoot.GetChild(0).GetComponent<CommonItemPro>().OnClick();
		Assert.Equal("[BEB3A7]当前选中：[00FF00]1级物防魂石", dialog.m_selectedGem.text);
		// A click on an empty cell keeps the chosen gem.
		dialog.m_itemRoot.GetChild(1).GetComponent<CommonItemPro>().OnClick();
		dialog.m_button.OnClick();
		GemStoneMsg.Msg_C_S_Gem_Stone_Set inset = TestNet.LuaRequest<GemStoneMsg.Msg_C_S_Gem_Stone_Set>(net.Requests()[0], "GemStone", 103);
		// The inlay request carries the worn position -4, gem type 101 and bag position 6 of the
		// gem picked.
		Assert.Equal(new[] { -4, 101, 6 }, new[] { inset.nPosSet, inset.nType, inset.nPos });

		panel.m_gemItems[0].m_button.OnClick();
		dialog.m_itemRoot.GetChild(0).GetComponent<CommonItemPro>().OnClick();
		// Two gems at position 5 with give_exp 10 each: 2 × 10 = 20 experience.
		Assert.Equal("[BEB3A7]吞噬可获得攻击魂石经验：[-][00FF00]20", dialog.m_selectedGem.text);
		dialog.m_button.OnClick();
		GemStoneMsg.Msg_C_S_Gem_Stone_Devour devour = TestNet.LuaRequest<GemStoneMsg.Msg_C_S_Gem_Stone_Devour>(net.Requests()[0], "GemStone", 102);
		// The devour request carries the worn position -4, type 100 and the picked gem's bag
		// position 5.
		Assert.Equal(new[] { -4, 100, 5 }, new[] { devour.nPosDevour, devour.nType, devour.posList[0] });

		// The base info's reply: the first position needs tower floor 5, so it is locked.
		GemStoneMsg.Msg_S_C_Gem_Stone_Pos_Open_Info open = new GemStoneMsg.Msg_S_C_Gem_Stone_Pos_Open_Info();
		open.stonePosList.Add(new GemStoneMsg.sGemStonePosOpenInfo { nPos = -4, nOpenCengShu = 5 });
		// The reply says position -4 opens at floor 5, and the asserts show the widget's lock
		// turned on.
		net.SendLua(10059, 100, open);
		Assert.True(widget.Lock.activeSelf);
		open.stonePosList[0].nOpenCengShu = 0;
		net.SendLua(10059, 100, open);
		net.Stop();
	}

	static UIToggle Toggle(Transform parent, string name = null)
	{
		UIToggle toggle = W<UIToggle>(parent, name);
		// Each toggle gets a UIButton on the same GameObject.
		toggle.gameObject.AddComponent<UIButton>();
		return toggle;
	}

	static List<EquipProperty> Dc(int min, int max)
	{
		// One attack property from min to max. The name matches the attack label seen in the item
		// tips.
		return new List<EquipProperty> { new EquipProperty("物理攻击", min, max, false) };
	}

	// The PrayEquipt module's reply: a refine's result, or with no next a save's (the same fields).
	static PrayEquiptMsg.Msg_S_C_Pray_Equipt Pray(List<EquipProperty> cur, List<EquipProperty> next)
	{
		// Copies each property's name, value and max into the reply's lists. A null next leaves
		// nextList empty, which is the shape of a save's reply.
		PrayEquiptMsg.Msg_S_C_Pray_Equipt pray = new PrayEquiptMsg.Msg_S_C_Pray_Equipt();
		foreach (EquipProperty p in cur)
			pray.curList.Add(new PrayEquiptMsg.sPrayEquiptAttr { szName = p.name, nValue = p.value.Value, nMax = p.max.Value });
		foreach (EquipProperty p in next ?? new List<EquipProperty>())
			pray.nextList.Add(new PrayEquiptMsg.sPrayEquiptAttr { szName = p.name, nValue = p.value.Value, nMax = p.max.Value });
		return pray;
	}

	[Fact]
	public void AutoRefineKeepsABetterValueBySavingItAndStopsWhenAsked()
	{
		TestNet net = TestNet.Start();
		net.Send(Desc(30001, "布衣", 0, 5, 10), Desc(1001, "洗炼石", 0, 0, 0), Item(3, 30001, 1), Item(4, 1001, 5));

		// The dialog as its prefab holds it, with the attribute row prefab (name, value, arrow, toggle).
		Transform ui = W<Transform>(null, "UI");
		ui.gameObject.SetActive(false);
		// A chained assignment: the ForgeUIPanel is created and its m_xilianSmart set to the new
		// dialog, which forge also holds.
		ForgeXiLianSmartDialog forge = W<ForgeUIPanel>(ui).m_xilianSmart = W<ForgeXiLianSmartDialog>(ui);
		forge.m_equipPropsBox = W<EquipPropsBox>(forge.transform);
		forge.m_equipPropsBox.m_curRoot = W<Transform>(forge.transform, "Cur");
		forge.m_equipPropsBox.m_nextRoot = W<Transform>(forge.transform, "Next");
		Transform row = W<Transform>(ui, "Row");
		row.gameObject.SetActive(false);
		W<UILabel>(row, "Name");
		W<UILabel>(row, "Value");
		W<UISprite>(row, "Arrow");
		Toggle(row, "Toggle");
		forge.m_equipPropsBox.m_prefab_row = row.gameObject;
		forge.m_equip = W<CommonItem>(forge.transform);
		for (int i = 0; i < 2; i++)
		{
			forge.m_materialItem.Add(W<CommonItemWithNum>(forge.transform));
			forge.m_materialSelect.Add(Toggle(forge.transform));
		}
		forge.m_checkAutoBuyMate = Toggle(forge.transform);
		forge.m_helpButton = W<UIEventTrigger>(forge.transform);
		forge.m_startXilian = W<UIButton>(forge.transform);
		W<UILabel>(forge.m_startXilian.transform);
		ui.gameObject.SetActive(true);
		FrameLoop.Step();

		// The forge panel's calls: the equipment, its materials, the caps and the current attributes.
		forge.Init();
		forge.SetItem((InterItem)net.client.mMainCharacter.mItems[3]);
		forge.SetMate(1001, 1, 1001, 9);
		forge.SetBestProps(Dc(10, 20));
		forge.SetCurrentProps(Dc(5, 10));
		// Toggles the first current attribute row before the refine starts.
		forge.m_equipPropsBox.curPropObjs[0].transform.Find("Toggle").GetComponent<UIToggle>().OnClick();
		net.Requests();

		forge.m_startXilian.OnClick();
		PrayEquiptMsg.Msg_C_S_Pray_Equipt pray = TestNet.LuaRequest<PrayEquiptMsg.Msg_C_S_Pray_Equipt>(net.Requests()[0], "PrayEquipt", 101);
		// The refine request carries bag position 3, type 1 and bBuy false, since the auto-buy
		// toggle was never clicked.
		Assert.Equal(new object[] { 3, 1, false }, new object[] { pray.nPos, pray.nType, pray.bBuy });
		Assert.Equal("停止洗炼", forge.m_startXilian.GetComponentInChildren<UILabel>().text);

		// The refine's result is better: it is saved, and after the save's reply the next refine goes.
		net.SendLua(10058, 101, Pray(Dc(5, 10), Dc(7, 12)));
		// The next value 7-12 beats the current 5-10, so the row gets the better_2 arrow and a
		// save request for position 3 follows.
		Assert.Equal("better_2", forge.m_equipPropsBox.nextPropObjs[0].transform.Find("Arrow").GetComponent<UISprite>().spriteName);
		Assert.Equal(3, TestNet.LuaRequest<PrayEquiptMsg.Msg_C_S_Pray_Equipt_Arrt_Save>(net.Requests()[0], "PrayEquipt", 102).nPos);
		net.SendLua(10058, 102, Pray(Dc(7, 12), null));
		// Half a second and more of frame time passes after the save's reply before the next
		// refine request is read.
		FrameLoop.Run(0.6f);
		TestNet.LuaRequest<PrayEquiptMsg.Msg_C_S_Pray_Equipt>(net.Requests()[0], "PrayEquipt", 101);

		forge.m_startXilian.OnClick();
		net.SendLua(10058, 101, Pray(Dc(7, 12), Dc(6, 9)));
		// After the second click, a worse result (6-9 against 7-12) and a second of frames bring
		// no further request.
		FrameLoop.Run(1);
		Assert.Empty(net.Requests());
		Assert.Equal("开始洗炼", forge.m_startXilian.GetComponentInChildren<UILabel>().text);
		net.Stop();
	}

	// A panel as its prefab holds it: T on a child of parent, and a child named as each GameObject,
	// Transform or component field of T holding it, built the same way for the game's own components.
	static Component Build(System.Type type, Transform parent, string name, int depth = 2)
	{
		// The field's name becomes the child's name.
		Component c = new GameObject(name).AddComponent(type);
		c.transform.SetParent(parent, false);
		// GameObject and Transform fields get a bare child. Component fields get a child built by
		// Build itself, until depth runs out.
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.FieldType == typeof(GameObject) || f.FieldType == typeof(Transform))
			{
				GameObject child = new GameObject(f.Name);
				child.transform.SetParent(c.transform, false);
				// The cast to object gives both branches of the conditional one type.
				f.SetValue(c, f.FieldType == typeof(GameObject) ? child : (object)child.transform);
			}
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && depth > 0)
				f.SetValue(c, Build(f.FieldType, c.transform, f.Name, f.FieldType.Assembly == type.Assembly ? depth - 1 : 0));
		}
		return c;
	}

	static string Text(Component c)
	{
		return c.GetComponentInChildren<UILabel>().text;
	}

	[Fact]
	public void FashionsAndTitlesAreListedEquippedAndCountTheirTimeDown()
	{
		TestNet net = TestNet.Start();
		net.Send(Desc(430001, "青衫", 0, 0, 0), Desc(430002, "红袍", 0, 3, 6), Item(-86, 430001, 1), Item(4500, 430002, 1, 3600),
			M(MsgDefine.GATE_SUPDATUM_TITLE, 1, 0, 0, 0, 0));
		TitleDef.LoadData(null);

		Transform ui = W<Transform>(null, "UI");
		ui.gameObject.SetActive(false);
		FashionUIPanel panel = (FashionUIPanel)Build(typeof(FashionUIPanel), ui, "Fashion");
		for (int i = 0; i < 2; i++)
			panel.m_tabList.Add(W<UISprite>(panel.transform, "Tab" + i).gameObject.AddComponent<UIButton>());
		W<UILabel>(panel.m_btn_equip.transform);
		panel.scroll.gameObject.AddComponent<UIPanel>();
		W<UISprite>(panel.scroll.transform, "BG");
		// Build put these roots under the panel. They are moved under the scroll view so the
		// listed items sit inside it.
		panel.m_fashionItemRoot.SetParent(panel.scroll.transform, false);
		panel.m_titleItemRoot.SetParent(panel.scroll.transform, false);
		panel.m_prefab_title.m_tex_icon.shader = Shader.Find("Unlit/Transparent Colored");
		// The prefabs are kept inactive, so only their instantiated copies appear.
		panel.m_prefab_fashion.gameObject.SetActive(false);
		panel.m_prefab_title.gameObject.SetActive(false);
		net.Requests();
		ui.gameObject.SetActive(true);
		FrameLoop.Step();

		// The worn fashion comes first and is selected; the one owned for an hour counts down.
		FashionUI_FashionItem worn = panel.m_fashionItemRoot.GetChild(0).GetComponent<FashionUI_FashionItem>();
		FashionUI_FashionItem owned = panel.m_fashionItemRoot.GetChild(1).GetComponent<FashionUI_FashionItem>();
		Assert.Equal("青衫", panel.m_lbl_tipsTitle.text);
		Assert.Equal("卸 下", Text(panel.m_btn_equip));
		Assert.True(worn.m_equipedSign.activeSelf && !owned.m_equipedSign.activeSelf);
		FrameLoop.Step();
		// remain 3600 is an hour, and one frame later the countdown reads under 1:00:00.
		Assert.StartsWith("0:59:", owned.m_lbl_time.text);
		owned.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		// The 3-6 attack shown comes from the dcMax pair in 430002's definition.
		Assert.Equal("[9A8C7D]物理攻击：[-]3-6", panel.m_lbl_attributeText.text);
		panel.m_btn_equip.OnClick();
		ByteArray use = net.Requests()[0];
		Assert.Equal((int)NetCmd.BAG_USE_ITEM, TestNet.Command(use));
		// The use request carries bag position 4500, type 430002 and a count of 1.
		Assert.Equal(new[] { 4500, 430002, 1 }, new[] { use.readInt(), use.readInt(), use.readInt() });

		// Titles: the owned one is worn through ReqOperatorTitle, and the server's change shows it worn.
		panel.m_tabList[1].OnClick();
		Assert.Equal("初出茅庐", panel.m_lbl_tipsTitle.text);
		Assert.Equal("装 备", Text(panel.m_btn_equip));
		panel.m_btn_equip.OnClick();
		ByteArray title = net.Requests()[0];
		Assert.Equal((int)NetCmd.OPERATOR_TITLE, TestNet.Command(title));
		// Title id 1 and the use operation.
		Assert.Equal(new[] { 1, (int)PlayerTitleOper.PTOP_USE }, new[] { title.readInt(), title.readInt() });
		// The server's title message now shows title 1 worn, and the button caption switches back.
		net.Send(M(MsgDefine.GATE_SUPDATUM_TITLE, 1, 1, 0, 1, 1));
		Assert.Equal("卸 下", Text(panel.m_btn_equip));
		net.Stop();
	}

	[Fact]
	public void MountMessagesFillTheMountDataAndTheMountShop()
	{
		TestNet net = TestNet.Start();
		List<object> shop = Listen(16347);

		net.Send(M(MsgDefine.GATE_SMAKEWING, 7001, 55, 0, Z(25), "白马", "日行千里"),
			M(MsgDefine.GATE_SMAKEWINGITEM, 1, 7001, 0, 100, 200),
			M(MsgDefine.GATE_SMAKEWINGUSE, 7001),
			M(MsgDefine.GATE_SADDEXP, 3, 40, 100),
			M(MsgDefine.GATE_SORESBUYGOODS, 1, 1, 0, 7002, 1, 500, 0, "黑马"));

		InterCharacter me = net.client.mMainCharacter;
		Assert.Equal("白马", net.client.mMountDesp[7001].mName);
		// 200 is the last field of the GATE_SMAKEWINGITEM message.
		Assert.Equal(200, me.GetActivatedMount().mExpireTime);
		// The three values of GATE_SADDEXP, in their order.
		Assert.Equal(new[] { 3, 40, 100 }, new[] { me.mMountSystem.mLevel, me.mMountSystem.mNowExp, me.mMountSystem.mNextExp });
		// Exactly one shop payload is raised, and it is the same object stored for page 1.
		MountShopInfo page = (MountShopInfo)Assert.Single(shop);
		Assert.Same(me.mMountShopInfoDic[1], page);
		Assert.Equal("7002 黑马", page.goodList[0].mMountDefID + " " + page.goodList[0].mDesp);

		// An inspected player's mount: the change to another series (the ten-millions) is raised once.
		List<object> changed = Listen(16135);
		net.Send(M(MsgDefine.GATE_SSDELWINGITEM, 77, 10000001, 0, 0, 0), M(MsgDefine.GATE_SSDELWINGITEM, 77, 20000001, 0, 0, 0),
			M(MsgDefine.GATE_SSDELWINGITEM, 77, 20000002, 0, 0, 0));
		// One payload, the uint id 77, is raised for the three messages. The mount stored for
		// player 77 is the last one sent.
		Assert.Equal(new object[] { 77u }, changed);
		Assert.Equal(20000002, net.client.mMap.mMiniGhosts[77u].mInfoMounts.mMountDefID);
		net.Stop();
	}
}
