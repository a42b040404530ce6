/*
 * Hosts one xLua environment in a lazily created singleton component and delivers Unity lifecycle
 * events to Lua scripts. Each script runs in its own table, whose metatable falls back to the
 * globals. The functions that a script names after the nine Unity events are cached per GameObject
 * and invoked by CallUnityEvent. A separate patch script can be loaded into the same environment,
 * and its OnDestroy runs before it is replaced or when the manager is destroyed. On destroy the
 * manager sets Destroyed, runs the patch teardown, and sends OnDisable and OnDestroy to each
 * object still registered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

public class NewLuaManager : MonoBehaviour
{
    /// <summary>
    /// Must equal the length of UNITY_EVENT_ARRAY (nine), because InitializeUnityEvent indexes the
    /// array up to this count.
    /// </summary>
    private static readonly int UNITY_EVENT_SIZE = 9;

    private static readonly string[] UNITY_EVENT_ARRAY = {
        "Awake",
        "Start",
        "OnEnable",
        "OnDisable",
        "Update",
        "FixedUpdate",
        "LateUpdate",
        "OnDestroy",
        "OnApplicationQuit"
    };

    private static NewLuaManager _instance;
    private LuaEnv _luaEnv;
    private Action _entryPointAction;
    private Action<byte[]> _registerProtobufAction;
    private Action _patchDestroyAction;

    /// <summary>
    /// An object gets an entry only if its script defines at least one event function; the entry is
    /// removed when OnDestroy is dispatched for it.
    /// </summary>
    private readonly Dictionary<GameObject, Dictionary<string, Action>> _unityEventActions =
        new Dictionary<GameObject, Dictionary<string, Action>>();

    /// <summary>
    /// Lets behaviours avoid touching Instance during teardown; the getter resets it to false
    /// whenever it builds a new manager.
    /// </summary>
    public static bool Destroyed { get; private set; }

    public static NewLuaManager Instance
    {
        get
        {
            if (_instance == null)
            {
                Destroyed = false;
                // AddComponent runs Awake immediately, so the Lua environment is ready before
                // Instance returns.
                _instance = new GameObject("NewLuaManager").AddComponent<NewLuaManager>();
            }

            return _instance;
        }
    }

#region Mono_Function

    private void Awake()
    {
        _luaEnv = new LuaEnv();
        _luaEnv.AddBuildin("rapidjson", LuaDLL.Lua.LoadRapidJson);
        _luaEnv.AddBuildin("lpeg", LuaDLL.Lua.LoadLpeg);
        _luaEnv.AddBuildin("protobuf.c", LuaDLL.Lua.LoadProtobufC);

        // The main module is expected to define the global functions EntryPoint and
        // RegisterProtobuf; if either is missing it stays null and the calls that use it are
        // skipped.
        _luaEnv.DoString("require 'new_lua_manager_main'", "chunk", null);

        _entryPointAction = _luaEnv.Global.Get<Action>("EntryPoint");
        _registerProtobufAction = _luaEnv.Global.Get<Action<byte[]>>("RegisterProtobuf");
        // Exposes the manager to Lua as the global "this"; script tables hide it behind their own
        // "this" set in LoadScriptGameObject.
        _luaEnv.Global.Set("this", this);
        if (_entryPointAction != null)
            _entryPointAction();
    }

    private void Update()
    {
        _luaEnv.Tick();
    }

    private void OnDestroy()
    {
        Destroyed = true;

        if (_patchDestroyAction != null)
            _patchDestroyAction();

        CallChildDestroyEvent();

        _registerProtobufAction = null;
        _entryPointAction = null;
        _unityEventActions.Clear();
    }

    private void CallChildDestroyEvent()
    {
        foreach (var pair in _unityEventActions)
        {
            var gameObject = pair.Key;
            // The manager's own GameObject is skipped.
            if (gameObject == this.gameObject)
                continue;

            var scriptEvents = pair.Value;
            Action onDisableAction;
            // OnDisable goes only to objects still active in the hierarchy, which matches Unity
            // disabling only active objects before it destroys them.
            if (gameObject.activeInHierarchy && scriptEvents.TryGetValue("OnDisable", out onDisableAction))
                onDisableAction();

            Action onDestroyAction;
            if (scriptEvents.TryGetValue("OnDestroy", out onDestroyAction))
                onDestroyAction();
        }
    }

#endregion

    public void CallUnityEvent(GameObject obj, string eventName)
    {
        Dictionary<string, Action> actions;
        Action action;
        if (this._unityEventActions.TryGetValue(obj, out actions))
        {
            if (actions.TryGetValue(eventName, out action))
                action();
        }

        // The entry is removed whether or not a handler existed, so a destroyed object never stays
        // in the map.
        if (eventName == "OnDestroy")
            this._unityEventActions.Remove(obj);
    }

    public LuaTable LoadScriptGameObject(string luaCode, string chunkName, GameObject obj)
    {
        var luaTable = NewTable();
        // The chunk runs with luaTable as its environment: top-level assignments land in the
        // table, while reads of unknown names fall back to the globals through the metatable.
        _luaEnv.DoString(luaCode, chunkName, luaTable);
        InitializeUnityEvent(obj, luaTable);
        // "this" is set after the chunk has run, so code at the top level of the chunk does not
        // see the GameObject through it.
        luaTable.Set("this", obj);
        return luaTable;
    }

    public void PatchScript(string luaCode, string chunkName)
    {
        // The previous patch gets its OnDestroy before the new one replaces it; only the latest
        // patch's teardown is kept.
        if (_patchDestroyAction != null)
            _patchDestroyAction();

        var luaTable = NewTable();
        _luaEnv.DoString(luaCode, chunkName, luaTable);
        _patchDestroyAction = luaTable.Get<Action>("OnDestroy");
    }

    private LuaTable NewTable()
    {
        var luaTable = _luaEnv.NewTable();
        var metaTable = _luaEnv.NewTable();
        metaTable.Set("__index", _luaEnv.Global);
        luaTable.SetMetaTable(metaTable);
        // Disposing releases only the C# handle; the metatable stays attached to luaTable inside
        // Lua.
        metaTable.Dispose();
        return luaTable;
    }

    private void InitializeUnityEvent(GameObject obj, LuaTable luaTable)
    {
        var funcMap = new Dictionary<string, Action>(UNITY_EVENT_SIZE);
        for (var i = 0; i < UNITY_EVENT_SIZE; i++)
        {
            var eventName = UNITY_EVENT_ARRAY[i];
            var action = luaTable.Get<Action>(eventName);
            if (action != null)
                funcMap.Add(eventName, action);
        }

        // A second script with event functions on the same GameObject makes Add throw an
        // ArgumentException for the duplicate key.
        if (funcMap.Count > 0)
            _unityEventActions.Add(obj, funcMap);
    }

    public void RegisterProtobuf(byte[] protobufAssetBytes)
    {
        // Null input is ignored, and so is any input when the main module defined no
        // RegisterProtobuf.
        if (protobufAssetBytes == null)
            return;

        if (_registerProtobufAction != null)
            _registerProtobufAction(protobufAssetBytes);
    }
}
