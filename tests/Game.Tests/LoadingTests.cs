using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using AFEngine;
using InterMsg;
using UnityEngine;
using Xunit;

public class LoadingTests
{
	// A resource server folder made for the test, holding the hotfix list of this version
	// (hotfix<AF_PATH><version>/patch.json); Global.serverRes points at it, the cache goes beside it.
	private static string MakeServer(string list)
	{
		// A fresh GUID-named folder for each call keeps runs from reading each other's lists or
		// cached files.
		string root = Path.Combine(Path.GetTempPath(), "patch-" + Guid.NewGuid().ToString("N"));
		// The version folder drops the dots from SDKApi.getVersion(): for example, version 1.2.3
		// gives hotfix<AF_PATH>123.
		string dir = Path.Combine(root, "hotfix" + Global.AF_PATH + SDKApi.getVersion().Replace(".", string.Empty));
		Directory.CreateDirectory(Path.Combine(dir, "patch"));
		File.WriteAllText(Path.Combine(dir, "patch.json"), list);
		// The server URL ends in a slash, and the cache sits under root/app, which is where the
		// test later reads cache/patch/fix.lua.
		Global.serverRes = "file://" + root + "/";
		Global.APP_Path = Path.Combine(root, "app");
		return dir;
	}

	[Fact]
	public void PatchDownloadsTheChangedFileIntoTheCacheOnce()
	{
		FrameLoop.Reset();
		string lua = "_G.log = (log or '') .. 'fix;'";
		byte[] bytes = Encoding.UTF8.GetBytes(lua);
		// The list's md5 is the lowercase hex MD5 of the exact UTF-8 bytes served, and the test
		// later expects it stored under DownloadItem_fix.lua.
		string md5 = Convert.ToHexString(MD5.HashData(bytes)).ToLower();
		string dir = MakeServer("{\"patch\":{\"version\":\"3\",\"info\":{\"name\":\"fix.lua\",\"md5\":\"" + md5 + "\",\"path\":\"patch/fix.lua\",\"size\":" + bytes.Length + "}}}");
		File.WriteAllBytes(Path.Combine(dir, "patch/fix.lua"), bytes);
		// Clearing the stored patch version and the file's stored md5 makes the first Patch()
		// treat fix.lua as new, whatever earlier runs left in PlayerPrefs.
		PlayerPrefs.DeleteKey(PatchLoader.KEY_PATCH_VERSION);
		PlayerPrefs.DeleteKey("DownloadItem_fix.lua");
		int done = 0, failed = 0;
		Action<object> onDone = p => done++, onFailed = p => failed++;
		MsgDispatch.AddListener(36864, onDone);
		MsgDispatch.AddListener(32879, onFailed);
		try
		{
			new PatchLoader().Patch();
			Assert.True(FrameLoop.RunUntil(() => done > 0, 5));
			Assert.Equal(lua, File.ReadAllText(Global.APP_Path + "/cache/patch/fix.lua"));
			Assert.Equal(md5, PlayerPrefs.GetString("DownloadItem_fix.lua"));
			Assert.Equal("3", PlayerPrefs.GetString(PatchLoader.KEY_PATCH_VERSION));

			// The same list again: the cached file is run and nothing is fetched (the server's copy is gone).
			File.Delete(Path.Combine(dir, "patch/fix.lua"));
			// Reset so that the second wait needs a new message from the second Patch().
			done = 0;
			new PatchLoader().Patch();
			Assert.True(FrameLoop.RunUntil(() => done > 0, 5));
			// One more frame lets a failure message raised after the done message be counted
			// before failed is checked.
			FrameLoop.Step();
			Assert.Equal(0, failed);
			// The patch ran both times (its log read through a script table, which sees the Lua globals).
			Assert.Equal("fix;fix;", NewLuaManager.Instance.LoadScriptGameObject("", "probe", new GameObject("Probe")).Get<string>("log"));
		}
		finally
		{
			MsgDispatch.RemoveListener(36864, onDone);
			MsgDispatch.RemoveListener(32879, onFailed);
		}
	}

	[Fact]
	public void PatchWithAWrongListAsksToGoBackToLogin()
	{
		FrameLoop.Reset();
		MakeServer("not json");
		// The UI root and the confirm window as its prefab holds it.
		new GameObject("UIRoot").AddComponent<UIMsgReceive>();
		// The close label is set here, and the assertion below expects the same label once the
		// loader has shown the window.
		TestPanel.Live(TestPanel.Build<ConfirmWindow>(Resources.Load<GameObject>("UI/confirmwindow").transform)).closeTitle.text = "取消";
		int done = 0;
		Action<object> onDone = p => done++;
		MsgDispatch.AddListener(36864, onDone);
		try
		{
			new PatchLoader().Patch();
			Assert.True(FrameLoop.RunUntil(() => GameObject.Find("confirmwindow") != null, 5));
			ConfirmWindow shown = GameObject.Find("confirmwindow").GetComponentInChildren<ConfirmWindow>();
			Assert.Equal("因为网络故障，导致资源更新失败！|取消", shown.text.text + "|" + shown.closeTitle.text);
			// Pressing enter should raise 36864 once and hide the window; both are checked after
			// one frame.
			shown.OnEnter();
			FrameLoop.Step();
			Assert.Equal(1, done);
			Assert.False(shown.gameObject.activeInHierarchy);
		}
		finally
		{
			MsgDispatch.RemoveListener(36864, onDone);
		}
	}

	[Fact]
	public void TitleDefLoadsTheTitlesFile()
	{
		FrameLoop.Reset();
		bool loaded = false;
		TitleDef.LoadData(() => loaded = true, true);
		Assert.True(FrameLoop.RunUntil(() => loaded, 5));
		Assert.Equal("初出茅庐", TitleDef.GetData(1).name);
		Assert.Equal("title_2", TitleDef.GetData(2).picName);
	}

	[Fact]
	public void InterGemDefLoadsTheGemsFile()
	{
		FrameLoop.Reset();
		bool loaded = false;
		InterGemDef.LoadData(() => loaded = true, true);
		Assert.True(FrameLoop.RunUntil(() => loaded, 5));
		Assert.Equal("1级攻击宝石", InterGemDef.GetData(130001).name);
		// Gem 130001 is not at the top level and 130002 is, as the gems file holds them.
		Assert.False(InterGemDef.IsMaxGem(130001));
		Assert.True(InterGemDef.IsMaxGem(130002));
	}
}
