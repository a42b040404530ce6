/*
 * Tests the XLua glue. LuaBehaviour must call a script's lifecycle functions with named
 * GameObjects exposed to it, and NewLuaManager.PatchScript must end one patch before running the
 * next. Results are read back from Lua globals through script tables.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;
using Xunit;

public class LuaTests
{
	[Fact]
	public void LuaBehaviourRunsTheScriptsLifecycleAndSeesItsGameObjects()
	{
		FrameLoop.Reset();
		GameObject target = new GameObject("Target");
		GameObject scripted = new GameObject("Scripted");
		// Inactive while the fields are filled in, as a scene object is before it wakes.
		scripted.SetActive(false);
		LuaBehaviour behaviour = scripted.AddComponent<LuaBehaviour>();
		behaviour.chunkName = "recorder";
		behaviour.luaAsset = new TextAsset(
			"calls = ''\n" +
			"function Awake() calls = calls .. 'Awake ' .. target.name .. ';' end\n" +
			"function Start() calls = calls .. 'Start;' end\n" +
			"function Update() calls = calls .. 'Update;' end\n" +
			"function OnDestroy() calls = calls .. 'OnDestroy;' end\n");
		behaviour.gameObjects = new List<StringToGameObject> { new StringToGameObject { name = "target", gameObject = target } };

		scripted.SetActive(true);
		// The table is taken before destruction so that calls can still be read after OnDestroy.
		LuaTable script = behaviour.scriptTable;
		FrameLoop.Step();
		// The expected log has two Updates, one from each stepped frame, and OnDestroy comes after
		// the second Update.
		Object.Destroy(scripted);
		FrameLoop.Step();

		Assert.Equal("Awake Target;Start;Update;Update;OnDestroy;", script.Get<string>("calls"));
	}

	[Fact]
	public void PatchScriptRunsAPatchAndEndsThePreviousOne()
	{
		FrameLoop.Reset();
		NewLuaManager manager = NewLuaManager.Instance;
		// A script table reads the Lua globals through its metatable; the patches write their log there.
		LuaTable globals = manager.LoadScriptGameObject("", "probe", new GameObject("Probe"));

		manager.PatchScript("_G.log = 'patch1;'\nfunction OnDestroy() _G.log = log .. 'patch1 OnDestroy;' end", "patch1");
		Assert.Equal("patch1;", globals.Get<string>("log"));

		manager.PatchScript("_G.log = log .. 'patch2;'", "patch2");
		// Loading patch2 first runs patch1's OnDestroy, so that entry lands between the two patch
		// logs.
		Assert.Equal("patch1;patch1 OnDestroy;patch2;", globals.Get<string>("log"));
	}
}
