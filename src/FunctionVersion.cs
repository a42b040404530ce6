/*
 * Tracks per-feature version numbers to flag features that have a newer version. Start loads the
 * packaged list into ApkVerions, and RequestNetVersion fetches the server list into NewVerions.
 * HasNew compares the server number with the one last acknowledged in PlayerPrefs, or the packaged
 * one if nothing is saved, and UpdateVersion saves the server number. Both loads finish in
 * callbacks, so the static lookups need their dictionary filled first.
 */
using UnityEngine;
using System;
using LitJson;
using AFEngine;
using System.Collections.Generic;

/// <summary>
/// 单个功能的版本号管理，数据文件放在asset\xml\FunctionVersion.xml
/// 工作流程：
/// 1. 用户每次启动游戏都下载asset\xml\FunctionVersion.xml文件，更新内存中的功能版本号
/// 2. 当用户点击某个功能界面时，若该功能有新版本，则将按钮的样式修改为NEW
/// </summary>
public class FunctionVersion : MonoBehaviour
{
    public static FunctionVersion instance;
    static Dictionary<string, int> NewVerions;
    static Dictionary<string, int> ApkVerions;

    string apkVersionXmlPath = string.Empty;
    string NewFunctionXmlURL = string.Empty;


    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        apkVersionXmlPath = config.ASSERT_PATH + "xml/FunctionVersion.xml";
        Global.netload.LoadText(apkVersionXmlPath, LoadApkVersionXml, null, false);
    }

    void LoadApkVersionXml(object retVal, object param)
    {
        ApkVerions = loadVersionXml(retVal as string);
    }

    /// <summary>
    /// 在Application启动后，及时在调用FunctionVersion.getNewVersion功能之前调用此方法，确保本地持有最新版本号
    /// </summary>
    public static void RequestNetVersion()
    {
        instance.GetNewVersion();
    }

    public void GetNewVersion()
    {
        NewFunctionXmlURL = "http://" + Global.GetBestIP() + "/asset/wzzb/data/xml/FunctionVersion.xml";
        Global.netload.LoadText(NewFunctionXmlURL, LoadNewVersionXml, null, false);
    }

    void LoadNewVersionXml(object retVal, object param)
    {
        NewVerions = loadVersionXml(retVal as string);
    }

    public static int getCachedVersion(string functionName)
    {
        // A number saved by UpdateVersion takes precedence over the packaged one for the same
        // name.
        if (PlayerPrefs.HasKey(functionName))
            return PlayerPrefs.GetInt(functionName);
        return ApkVerions[functionName];
    }

    public static int getNewVersion(string functionName)
    {
        // The name must be in the server list, or the indexer throws KeyNotFoundException.
        return NewVerions[functionName];
    }

    public static void UpdateVersion(string functionName)
    {
        PlayerPrefs.SetInt(functionName, NewVerions[functionName]);

    }

    public static bool HasNew(string functionName)
    {
        // For example, server version 3 against a saved 2 reports new; after UpdateVersion saves
        // 3, the same call returns false.
        return getNewVersion(functionName) > getCachedVersion(functionName);
    }


    Dictionary<string, int> loadVersionXml(string xml)
    {
        Dictionary<string, int> list = new Dictionary<string, int>(50);
        string name = string.Empty;
        int ver = 0;

        if (!string.IsNullOrEmpty(xml))
        {
            try
            {
                // The text is parsed as JSON shaped as a Root object that holds a Ver array of
                // entries with name and version strings.
                JsonData map = JsonMapper.ToObject(xml);
                if (map != null &&LoginController.JsonDataContainsKey(map, "Root"))
                {
                    JsonData jRoot = map["Root"];
                    if (jRoot != null && LoginController.JsonDataContainsKey(jRoot, "Ver"))
                    {
                        JsonData jVer = jRoot["Ver"];
                        if (jVer != null)
                        {
                            for (int i = 0; i < jVer.Count; i++)
                            {
                                JsonData jdata = jVer[i];
                                if (LoginController.JsonDataContainsKey(jdata, "name"))
                                {
                                    name = (string)jdata["name"];
                                }
                                if (LoginController.JsonDataContainsKey(jdata, "version"))
                                {
                                    // A version string that fails to parse makes TryParse set ver
                                    // to 0.
                                    int.TryParse((string)jdata["version"], out ver);
                                }
                                // name and ver are declared outside the loop, so an entry missing
                                // a key reuses the previous entry's value. A repeated name makes
                                // Add throw, and the catch then returns the entries added so far.
                                list.Add(name, ver);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Global.AFDebug(e.Message);
            }
        }
        return list;
    }
}
