/*
 * Binds a GameObject to a Lua script run by NewLuaManager. On Awake it registers protobuf schemas,
 * runs the script into its own table, and then writes named scene objects into that table. After
 * that, each Unity lifecycle callback is forwarded to the manager by event name, and the manager
 * calls the matching Lua function if the script defined one. The table is disposed when the object
 * is destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

/// <summary>
/// Pairs a Lua name with a scene object set in the Inspector; InitGameObject stores each one in the
/// script table under that name.
/// </summary>
[Serializable]
public class StringToGameObject
{
    public string name;
    public GameObject gameObject;
}

[LuaCallCSharp(GenFlag.No)]
public class LuaBehaviour : MonoBehaviour
{
    public TextAsset luaAsset;
    public string chunkName;
    public List<TextAsset> protobufAssets;
    public List<StringToGameObject> gameObjects;

    [HideInInspector] public LuaTable scriptTable { get; private set; }

    private void Awake()
    {
        RegisterProtobuf();
        var luaCode = luaAsset.text;
        // The manager keys this script's event functions by this GameObject, which is how every
        // CallUnityEvent below finds them.
        scriptTable = NewLuaManager.Instance.LoadScriptGameObject(luaCode, chunkName, gameObject);
        // Objects are written into the table after the chunk has run, so top-level script code
        // cannot see them, but the Lua Awake called next can.
        InitGameObject();
        NewLuaManager.Instance.CallUnityEvent(gameObject, "Awake");
    }

    public Action GetAction(string actionStr)
    {
        return scriptTable.Get<Action>(actionStr);
    }

    void RegisterProtobuf()
    {
        if (protobufAssets == null)
            return;

        // Each asset is registered separately, so one failing asset is logged and the rest are
        // still registered.
        foreach (var protobufAsset in protobufAssets)
        {
            try
            {
                NewLuaManager.Instance.RegisterProtobuf(protobufAsset.bytes);
            }
            catch (Exception exception)
            {
                Debug.LogError(exception.Message);
                Debug.LogError("register protobuf failed: " + protobufAsset.name);
            }
        }
    }

    void InitGameObject()
    {
        if (gameObjects == null)
            return;

        foreach (var stringGameObject in gameObjects)
        {
            var name = stringGameObject.name;
            var obj = stringGameObject.gameObject;
            scriptTable.Set(name, obj);
        }
    }

    private void Start()
    {
        NewLuaManager.Instance.CallUnityEvent(gameObject, "Start");
    }

    private void OnEnable()
    {
        NewLuaManager.Instance.CallUnityEvent(gameObject, "OnEnable");
    }

    private void OnDisable()
    {
        // Once the manager is destroyed, reading Instance would build a new manager, so the call
        // is skipped during teardown.
        if (NewLuaManager.Destroyed)
            return;

        NewLuaManager.Instance.CallUnityEvent(gameObject, "OnDisable");
    }

    private void Update()
    {
        NewLuaManager.Instance.CallUnityEvent(gameObject, "Update");
    }

    private void FixedUpdate()
    {
        NewLuaManager.Instance.CallUnityEvent(gameObject, "FixedUpdate");
    }

    private void LateUpdate()
    {
        NewLuaManager.Instance.CallUnityEvent(gameObject, "LateUpdate");
    }

    private void OnDestroy()
    {
        if (!NewLuaManager.Destroyed)
        {
            NewLuaManager.Instance.CallUnityEvent(gameObject, "OnDestroy");
        }
        // The table is disposed even when the Lua OnDestroy was skipped because the manager was
        // already gone.
        scriptTable.Dispose();
    }
}
