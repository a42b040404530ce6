/*
 * Drives shop panels over a TestNet connection: quick buy, auction house, the NPC portable shop
 * and the events panel. Start gives the character 100 coins and one item definition (1001), and
 * records each confirm-window request in the shared confirms list. Panels are built with
 * TestPanel's Build and Live helpers, and server replies are pushed with SendLua or Send. Client
 * requests are read back with Requests and decoded with LuaRequest or read field by field.
 * Requests returns only what was sent since its last call, so a test drains it after steps whose
 * requests it does not check.
 */
using System.Collections.Generic;
using System.Reflection;
using AFEngine;
using GameServer;
using InterMsg;
using UnityEngine;
using Xunit;
using static TestPanel;

public class ShopsTests
{
	/// <summary>
	/// Static and shared by all tests; Start clears it each time.
	/// </summary>
	static List<ConfirmWindowParam> confirms = new List<ConfirmWindowParam>();

	// The confirm window: records what it is asked to show.
	static void OnConfirm(object param)
	{
		// Each payload of message 32879 is kept as a ConfirmWindowParam, so tests can read its
		// text and press its buttons.
		confirms.Add((ConfirmWindowParam)param);
	}

	static TestNet Start()
	{
		TestNet net = TestNet.Start();
		confirms.Clear();
		MsgDispatch.AddListener(32879, OnConfirm);
		// 100 coins covers the prices of 50 and 60 used below; the auction test lowers this to 59
		// to reach the not-enough path.
		net.client.mMainCharacter.mVCoin = 100;
		// Every good in these tests is item 1001, so the names and descriptions shown come from
		// this definition.
		net.client.mItemDesp2[1001] = new InterItemDef { mTypeID = 1001, mName = "回城石", mQuality = 3, mDesp = "回到城中" };
		return net;
	}

	// The last request: after a short (last) page the buy page still asks the next one as rows fill.
	static ByteArray Last(TestNet net)
	{
		List<ByteArray> sent = net.Requests();
		return sent[sent.Count - 1];
	}

	/// <summary>
	/// Wires a quick buy panel: a row template with its item under the prefab holder, and the panel
	/// under its manager with the grid as the rows' root.
	/// </summary>
	static QuickBuyUIPanel QuickBuy()
	{
		Live(Build<AfWindowMgr>(null));
		QuickBuyItem row = Build<QuickBuyItem>(Prefabs());
		row.item = Live(Build<CommonItem>(row.transform));
		QuickBuyMgr mgr = Build<QuickBuyMgr>(null);
		QuickBuyUIPanel panel = Build<QuickBuyUIPanel>(mgr.transform);
		panel.m_prefab_item = Live(row);
		// Tests find the rows as children of m_root.
		panel.m_root = panel.m_grid.transform;
		mgr.m_panel = panel;
		Live(mgr);
		return panel;
	}

	static Shop.Msg_S_C_Shop_Send_Item ShopList()
	{
		Shop.Msg_S_C_Shop_Send_Item list = new Shop.Msg_S_C_Shop_Send_Item();
		// One good: shop id 7, item 1001, price 50 paid with cost id 19008, and nIsUse 1, which
		// the row shows as buy-and-use with the yuanbao sprite.
		list.itemList.Add(new Shop.sShopItemInfo { nID = 7, nItemID = 1001, nPrice = 50, nCostID = 19008, nNum = 1, nIsUse = 1 });
		return list;
	}

	[Fact]
	public void QuickBuyShowsTheShopListBuysAndUses()
	{
		TestNet net = Start();
		QuickBuyUIPanel panel = QuickBuy();
		int bought = 0;

		// Show_CheckItem asks for shop type 3 and keeps the callback, which later gets the count
		// bought.
		QuickBuyMgr.Instance.Show_CheckItem(3, "quickbuy", n => bought = n);
		// The shop request goes to the Shop module, message 100, with the shop type.
		Assert.Equal(3, TestNet.LuaRequest<Shop.Msg_C_S_Shop_Notify_Item>(net.Requests()[0], "Shop", 100).nType);
		// Reply (10006, 1) fills the panel with one row.
		net.SendLua(10006, 1, ShopList());
		QuickBuyItem row = panel.m_root.GetChild(0).GetComponent<QuickBuyItem>();
		Assert.Equal("购买并使用|50|yuanbao", row.m_lbl_buyLabel.text + "|" + row.m_lbl_price.text + "|" + row.m_spt_currency.spriteName);

		row.m_btn_buy.OnClick();
		FrameLoop.Step();
		Assert.Contains("50元宝购买[f100ff]回城石[-]*1", confirms[0].text);
		// Confirming sends Shop 101 with shop id 7 and count 1.
		confirms[0].clickbutton(true);
		Shop.Msg_C_S_Shop_Buy buy = TestNet.LuaRequest<Shop.Msg_C_S_Shop_Buy>(net.Requests()[0], "Shop", 101);
		Assert.Equal("7 1", buy.nID + " " + buy.nCount);
		// Reply (10006, 2) with count 1 reaches the callback.
		net.SendLua(10006, 2, new Shop.Msg_S_C_Num_Item { nCount = 1 });
		Assert.Equal(1, bought);

		net.client.mMainCharacter.mItems[5] = new InterItem { mTypeID = 1001, mPosition = 5, mZipNum = 2 };
		// With two of item 1001 in bag position 5, message 16134 and one frame switch the row to
		// use mode and show the count held.
		MsgDispatch.SendMsg(16134, null);
		FrameLoop.Step();
		Assert.Equal("使用|拥有：2", row.m_lbl_buyLabel.text + "|" + row.m_lbl_curNum.text);
		row.m_btn_buy.OnClick();
		ByteArray use = net.Requests()[0];
		Assert.Equal((int)NetCmd.BAG_USE_ITEM, TestNet.Command(use));
		// The BAG_USE_ITEM body: position 5, type 1001, count 1.
		Assert.Equal("5 1001 1", use.readInt() + " " + use.readInt() + " " + use.readInt());
		net.Stop();
	}

	[Fact]
	public void QuickBuyRowsOfAShopOpenedWithoutAModuleStayUnset()
	{
		TestNet net = Start();
		QuickBuyUIPanel panel = QuickBuy();
		// Opened without a module name.
		QuickBuyMgr.Instance.Show(3, null);
		// Drains the shop request, so the checks below see only what the click sends.
		net.Requests();

		net.SendLua(10006, 1, ShopList());
		QuickBuyItem row = panel.m_root.GetChild(0).GetComponent<QuickBuyItem>();
		row.m_btn_buy.OnClick();
		FrameLoop.Step();

		// Null counts as empty here: the label is left with no text, and the click shows no
		// confirm and sends nothing.
		Assert.Equal("", row.m_lbl_buyLabel.text ?? "");
		Assert.Empty(confirms);
		Assert.Empty(net.Requests());
		net.Stop();
	}

	static MarketMsg.Msg_S2C_Market_Answer_Main Page(int type, params string[] names)
	{
		// Rows get ids m0, m1 and so on, with item 1001, count 1 and price 60, so a page's first
		// row is always m0.
		MarketMsg.Msg_S2C_Market_Answer_Main page = new MarketMsg.Msg_S2C_Market_Answer_Main { nPageType = type, strSearch = "", nPrePageCount = 20 };
		for (int i = 0; i < names.Length; i++)
			page.marketList.Add(new MarketMsg.sMarketInfo { strMarketID = "m" + i, nItemID = 1001, strItemName = names[i], nCount = 1, nPrice = 60 });
		return page;
	}

	[Fact]
	public void AuctionHouseListsFiltersAndBuysThroughTheConfirmWindow()
	{
		TestNet net = Start();
		AuctionHousePanel_Buy panel = Build<AuctionHousePanel_Buy>(null);
		panel.Btn_info.AddComponent<UISprite>();
		// Five category buttons; only button 1 is wired, to the equipment click.
		panel.BtnSprites = new UIButton[5];
		for (int i = 0; i < 5; i++)
			panel.BtnSprites[i] = new GameObject("Btn" + i).AddComponent<UIButton>();
		panel.BtnSprites[1].onClick.Add(new EventDelegate(panel.Btn_EquipClick));
		panel.ItemPrefabPartent = panel.wrapcontent.transform;
		AuctionHousePanel_ItemStruct row = Build<AuctionHousePanel_ItemStruct>(Prefabs());
		row.equipspr = Live(Build<EquipSpr>(row.transform));
		panel.ItemPrefab = Live(row).gameObject;
		// The level row template: a Label and a Btn_Select under Level, which the test later finds
		// in TypePartent's rows.
		GameObject level = new GameObject("Level");
		level.transform.SetParent(Prefabs());
		new GameObject("Label").AddComponent<UILabel>().transform.SetParent(level.transform);
		new GameObject("Btn_Select").AddComponent<UIDragScrollView>().transform.SetParent(level.transform);
		panel.TypeORLevelItemprefab = level;
		Live(panel).Init(null);
		// Init sends Market 105 and then Market 106 with type 1, in that order.
		List<ByteArray> sent = net.Requests();
		TestNet.LuaRequest<MarketMsg.Msg_C2S_Market_Notify_Main>(sent[0], "Market", 105);
		Assert.Equal(1, TestNet.LuaRequest<MarketMsg.Msg_C2S_Market_Notify_Tips>(sent[1], "Market", 106).nType);

		MarketMsg.Msg_S2C_Market_Answer_Extra_Info levels = new MarketMsg.Msg_S2C_Market_Answer_Extra_Info();
		levels.lvList.Add(new MarketMsg.sMarketLevelInfo { strContent = "全部", nType = 0 });
		levels.lvList.Add(new MarketMsg.sMarketLevelInfo { strContent = "50级", nType = 50 });
		// The level list (10046, 6) makes the panel ask for page 0 with Market 100.
		net.SendLua(10046, 6, levels);
		Assert.Equal(0, TestNet.LuaRequest<MarketMsg.Msg_C2S_Market_Notify_Main>(net.Requests()[0], "Market", 100).nPage);
		net.SendLua(10046, 1, Page(0, "屠龙刀", "金创药"));
		Transform rows = panel.wrapcontent.transform;
		AuctionHousePanel_ItemStruct second = rows.GetChild(1).GetComponent<AuctionHousePanel_ItemStruct>();
		Assert.Equal("[f100ff]屠龙刀|[f100ff]金创药|60", rows.GetChild(0).GetComponent<AuctionHousePanel_ItemStruct>().NameLabel.text + "|" + second.NameLabel.text + "|" + second.PriceLabel.text);
		// Two names fill two rows, and the third row stays hidden.
		Assert.False(rows.GetChild(2).gameObject.activeSelf);

		// Button 1 asks for page type 1 and shows the level chooser; choosing its row 1 asks again
		// with level 50 and relabels the chooser.
		panel.BtnSprites[1].OnClick();
		Assert.Equal(1, TestNet.LuaRequest<MarketMsg.Msg_C2S_Market_Notify_Main>(Last(net), "Market", 100).nPageType);
		Assert.True(panel.Btn_GouPartent.activeSelf);
		UIEventListener.Get(panel.TypePartent.GetChild(1).Find("Btn_Select").gameObject).OnClick();
		MarketMsg.Msg_C2S_Market_Notify_Main ask = TestNet.LuaRequest<MarketMsg.Msg_C2S_Market_Notify_Main>(Last(net), "Market", 100);
		Assert.Equal("50 1 50级", ask.nLevelType + " " + ask.nPageType + " " + panel.TypeLabel.text);
		net.SendLua(10046, 1, Page(1, "裁决"));

		// Clicking row 0 shows a confirm with price 60; confirming buys m0 with Market 104.
		UIEventListener.Get(rows.GetChild(0).gameObject).OnClick();
		FrameLoop.Step();
		Assert.Contains("60元宝购买[f100ff]裁决[-]", confirms[0].text);
		confirms[0].clickbutton(true);
		Assert.Equal("m0", TestNet.LuaRequest<MarketMsg.Msg_C2S_Market_Notify_Buy>(Last(net), "Market", 104).strMarketID);

		// At 59 coins, below the price of 60, confirming opens a further confirm whose enter title
		// is checked, and no request goes out.
		net.client.mMainCharacter.mVCoin = 59;
		UIEventListener.Get(rows.GetChild(0).gameObject).OnClick();
		FrameLoop.Step();
		confirms[1].clickbutton(true);
		FrameLoop.Step();
		Assert.Equal("充值", confirms[2].enterTitle);
		Assert.Empty(net.Requests());
		net.Stop();
	}

	[Fact]
	public void NpcGoodsFillTheShopAndACellShowsItsTipAndPicksAQuantity()
	{
		TestNet net = Start();
		// The goods message below is for npc 77, the one set here.
		net.client.mVcoinShopNpcID = 77;
		PortableShop shop = Build<PortableShop>(null);
		shop.selectNumberPrefab = Live(Build<SelectNumberPanel>(Prefabs()));
		shop.tip.SetActive(false);
		PortableShopBuyItem prefab = shop.itemPrefab = Build<PortableShopBuyItem>(Prefabs());
		prefab.shining.AddComponent<UISprite>();
		prefab.shining.SetActive(false);
		prefab.mLoading.SetActive(false);
		// The good's icon, data/i/<icon id>.png: a PNG header is enough.
		System.IO.Directory.CreateDirectory("data/i");
		System.IO.File.WriteAllBytes("data/i/0.png", new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 8, 0, 0, 0, 8 });
		Live(shop);
		// The test reads pos 2, good id 11, item type 1001 and price 20 back from this message's
		// int fields.
		net.Send(new Script.Msg { Cmd = 13329, Fields = { TestNet.F("uint", 77), TestNet.F("str", "随身商店"), TestNet.F("int", 0), TestNet.F("int", 1),
			TestNet.F("int", 2), TestNet.F("int", 11), TestNet.F("int", 1001), TestNet.F("int", 1), TestNet.F("int", 8), TestNet.F("int", 20), TestNet.F("int", 30) } });
		InterGoods goods = net.client.mVcoinShopNpc.mNpcGoods[0];
		Assert.Equal("2 11 1001 20", goods.pos + " " + goods.good_id + " " + goods.type_id + " " + goods.price);
		System.IO.File.Delete("data/i/0.png");
		PortableShopBuyItem cell = shop.itemGrid.transform.GetChild(0).GetComponent<PortableShopBuyItem>();
		Assert.Equal("回城石|20|eq3|8", cell.mItemName.text + "|" + cell.mItemPrice.text + "|" + cell.itemeffect.spriteName + "|" + cell.mItemIcon.material.mainTexture.width);
		// The icon has come: the cell's loading indicator stops.
		FrameLoop.Step();
		Assert.False(cell.mLoading.activeSelf);

		// Clicking the icon fills the tip with the item's name and description and lights the
		// cell.
		cell.IconClick();
		Assert.Equal("[f100ff]回城石[-]|回到城中", shop.tipName.text + "|" + shop.tipDesp.text);
		Assert.True(shop.tip.activeSelf && cell.shining.activeSelf);

		// Buy adds a number picker as the shop's last child.
		cell.Buy();
		SelectNumberPanel picker = shop.transform.GetChild(shop.transform.childCount - 1).GetComponent<SelectNumberPanel>();
		FrameLoop.Step();
		// Cutting at 1 leaves 1, so the count never drops below 1.
		picker.OnCut();
		Assert.Equal("1", picker.number.text);
		// A hundred adds stop at 99, and the total is 99 × 20 = 1980, shown with a thousands
		// separator.
		for (int i = 0; i < 100; i++)
			picker.OnAdd();
		Assert.Equal("99|1,980", picker.number.text + "|" + picker.vcionTotal.text);
		// One cut leaves 98, the count that is sent.
		picker.OnCut();
		picker.OnEnter();
		ByteArray buy = net.Requests()[0];
		Assert.Equal((int)NetCmd.NPC_SHOP_BUY, TestNet.Command(buy));
		// The NPC_SHOP_BUY body: npc 77, pos 2, good id 11, count 98.
		Assert.Equal("77 2 11 98", buy.readUnsignedInt() + " " + buy.readInt() + " " + buy.readInt() + " " + buy.readInt());
		net.Stop();
	}

	/// <summary>
	/// Makes n GameObjects under the panel, named after the type plus an index, each with that
	/// component.
	/// </summary>
	static GameObject[] Children(WonderfulActivity act, int n, System.Type type)
	{
		GameObject[] list = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			list[i] = new GameObject(type.Name + i);
			list[i].transform.SetParent(act.transform);
			list[i].AddComponent(type);
		}
		return list;
	}

	[Fact]
	public void EventsPanelShowsThePickedActivityAndBuysALimitedItem()
	{
		TestNet net = Start();
		Transform prefabs = Prefabs();
		WonderfulActivity act = Build<WonderfulActivity>(null);
		act.btnPre = Live(Build<BtnInfo>(prefabs)).gameObject;
		act.frame = Children(act, 3, typeof(UIWidget));
		act.mItemPanel = Children(act, 3, typeof(UIScrollView));
		act.bgKillTex = Children(act, 2, typeof(UITexture));
		ItemPreVer grade = Build<ItemPreVer>(prefabs);
		itemBuyHor limit = Build<itemBuyHor>(prefabs);
		limit.rewardPre = Live(Build<RewardItem>(limit.transform)).gameObject;
		ShopItem secret = Build<ShopItem>(prefabs);
		secret.rewardPre = Live(Build<RewardItem>(secret.transform)).gameObject;
		act.itemPre = new GameObject[] { Live(grade).gameObject, Live(limit).gameObject, Live(Build<RankItemPre>(prefabs)).gameObject, Live(secret).gameObject };
		foreach (GameObject go in act.itemPre)
			go.GetComponent<Transform>().Find("btnSp")?.gameObject.AddComponent<BoxCollider>();
		foreach (GameObject go in act.bgKillTex)
			go.AddComponent<CommonTexture>();
		act.rewardLoopItemPre = new GameObject("Loop");
		act.rewardLoopItemPre.transform.SetParent(prefabs);
		Live(Build<RewardItem>(act.rewardLoopItemPre.transform)).gameObject.name = "RewardPref";
		Live(act);
		// The first frame sends the titles request, WonderfulAct 100.
		FrameLoop.Step();
		TestNet.LuaRequest<string>(net.Requests()[0], "WonderfulAct", 100);

		WonderfulAct.Msg_S_C_Send_Act_Title_Info titles = new WonderfulAct.Msg_S_C_Send_Act_Title_Info();
		titles.titlelist.Add(new WonderfulAct.sActTitleInfo { strActName = "限时抢购", nActType = 1, nRedPoint = 1 });
		titles.titlelist.Add(new WonderfulAct.sActTitleInfo { strActName = "藏宝阁", nActType = 3, nRedPoint = 0 });
		// The titles open the first activity (type 1) with WonderfulAct 101, and its button shows
		// as on.
		net.SendLua(10030, 1, titles);
		Assert.Equal(1, TestNet.LuaRequest<WonderfulAct.Msg_C_S_Open_Act_Type>(net.Requests()[0], "WonderfulAct", 101).nType);
		BtnInfo first = act.btnGrid.transform.GetChild(0).GetComponent<BtnInfo>();
		Assert.Equal("限时抢购|button on", first.title.text + "|" + first.btnBG.spriteName);

		// 90061 seconds = 86400 + 3600 + 60 + 1, shown as 1 day 1 hour 1 minute.
		WonderfulAct.Msg_S_C_Limit_Shop_Act_Info shop = new WonderfulAct.Msg_S_C_Limit_Shop_Act_Info { nLeftTime = 90061, strActExp = "", strImage = "" };
		shop.shoplist.Add(new WonderfulAct.sLimitShopInfo { nPos = 4, nItemID = 1001, strItemName = "", nCount = 2, nMoneyType = 8, nPrice = 30, nOriginalPrice = 60, nShopLimit = 1 });
		net.SendLua(10030, 3, shop);
		itemBuyHor offer = act.itemGridHorizontal.transform.GetChild(0).GetComponent<itemBuyHor>();
		Assert.Equal("[f100ff]回城石[-]|30|yuanbao|可购买次数：1", offer.title.text + "|" + offer.yuanbaoCount1.text + "|" + offer.moneySp.spriteName + "|" + offer.buyCount.text);
		Assert.Contains("1天1时1分", act.time.text);
		// Buying sends WonderfulAct 102 with the offer's position 4.
		offer.BtnOnClick();
		Assert.Equal(4, TestNet.LuaRequest<WonderfulAct.Msg_C_S_Buy_Limit_Item>(net.Requests()[0], "WonderfulAct", 102).nPos);

		act.btnGrid.transform.GetChild(1).GetComponent<BtnInfo>().OnClick();
		Assert.Equal(3, TestNet.LuaRequest<WonderfulAct.Msg_C_S_Open_Act_Type>(net.Requests()[0], "WonderfulAct", 101).nType);
		// 3725 seconds = 3600 + 120 + 5, shown as 1 hour 2 minutes 5 seconds.
		WonderfulAct.Msg_S_C_Secret_Shop_Info bao = new WonderfulAct.Msg_S_C_Secret_Shop_Info { strActExp = "", strImage = "", nUpdateTime = 3725, nUpdateNeedVcoin = 10 };
		bao.shoplist.Add(new WonderfulAct.sSceretShopInfo { nShopId = 9, nItemID = 1001, strItemName = "回城石", nCount = 1, nPrice = 5, nLeftCount = 3 });
		net.SendLua(10030, 4, bao);
		Assert.Contains("1小时2分5秒", act.downLeftLab.text);
		Assert.Equal("剩余：3", act.secreGrid.transform.GetChild(0).GetComponent<ShopItem>().leftCount.text);
		// The refresh button sends WonderfulAct 103.
		act.DownBtnOnClick();
		TestNet.LuaRequest<string>(net.Requests()[0], "WonderfulAct", 103);

		WonderfulAct.Msg_S_C_Grade_Act_Info grades = new WonderfulAct.Msg_S_C_Grade_Act_Info { strHaveValue = "已充值：100", strActExp = "", strImage = "" };
		grades.classlist.Add(new WonderfulAct.sActGradeInfo { nValue = 100, strDesc = "充值100元宝", nState = 1 });
		net.SendLua(10030, 2, grades);
		Assert.Equal("已充值：100|充值100元宝", act.yuanbao.text + "|" + act.itemGridVertical.transform.GetChild(0).GetComponent<ItemPreVer>().desp.text);

		// With nPosType 2, the go button sits at y -228.
		net.SendLua(10030, 6, new WonderfulAct.Msg_S_C_Kill_Act_Info { strImage = "beijing_jchd", strActDesc = "击杀魔龙", nPosType = 2, strTitle = "魔龙城", strButton = "前往" });
		Assert.Equal("前往|击杀魔龙|-228", act.btnLab.text + "|" + act.actGuiZeLab.text + "|" + act.buttonGo.transform.localPosition.y);
		// Going sends Common 104 with the title as the place to fly to.
		act.OnQianWangClick();
		Assert.Equal("魔龙城", TestNet.LuaRequest<Common.Msg_C_S_Fly_To>(net.Requests()[0], "Common", 104).strFlyName);

		WonderfulAct.Msg_S_C_Loop_Act_Info loop = new WonderfulAct.Msg_S_C_Loop_Act_Info { strActDesc = "", strHaveValue = "", nCanGiveNum = 2, strImage = "xunahuan_bg_1" };
		loop.awardlist.Add(new WonderfulAct.sActAward { nItemId = 1001, nCount = 3, nBind = 1 });
		// The loop reply shows 2 claims and turns the effect on; claiming then sends WonderfulAct
		// 104.
		net.SendLua(10030, 10, loop);
		Assert.Equal("当前可领取：2次|3", act.canGetNum.text + "|" + act.loopItemGrid.GetComponentInChildren<RewardItem>().num.text);
		Assert.True(act.btnEffect.activeSelf);
		act.OnLingQuClick();
		Assert.Equal(3, TestNet.LuaRequest<WonderfulAct.Msg_C_S_Give_Loop_Act_Award>(net.Requests()[0], "WonderfulAct", 104).nType);
		net.Stop();
	}
}
