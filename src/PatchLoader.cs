/*
 * Downloads a hot-update manifest and brings two kinds of Lua content up to date. The "patch"
 * section is a single script, applied at once through NewLuaManager.PatchScript, and the "func"
 * section is a list of files that are only written to the cache. DownloadInfo and its item classes
 * parse the manifest. PatchLoader checks each entry against the md5 and version stored in
 * PlayerPrefs and against the cache file, reuses what matches, and otherwise deletes and downloads
 * it again, verifying the md5 before writing. Each finished step calls CheckPostLuaDownload, which
 * records versions and sends the completion message once both parts are done.
 */
using AFEngine;
using LitJson;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// One file from the manifest. "name", "md5", "path" and "size" must all be present with matching
/// types, or the constructor throws.
/// </summary>
public class DownloadItem
{
    public string name;

    public string md5;

    public string path;

    public int size;

    public DownloadItem(JsonData jsons)
    {
        this.name = (string)jsons["name"];
        this.md5 = (string)jsons["md5"];
        this.path = (string)jsons["path"];
        this.size = (int)jsons["size"];
    }

    /// <summary>
    /// Key under which the md5 of the last verified download is stored; because it is keyed by
    /// name, items with the same name share one entry.
    /// </summary>
    public string GetPlayerPrefsKey()
    {
        return "DownloadItem_" + this.name;
    }

    public string GetCachePath()
    {
        return Global.APP_Path + "/cache/" + this.path;
    }

    public string GetDownloadURL()
    {
        // Uses the local streaming-asset copy when it was flagged as matching, otherwise the
        // server URL.
        bool isStreammingAssetExist = this.IsStreammingAssetExist;
        string result;
        if (isStreammingAssetExist)
        {
            result = this.GetStreammingAssetPath();
        }
        else
        {
            result = this.GetServerPath();
        }
        return result;
    }

    public string GetServerPath()
    {
        var serverRes = Global.serverRes;
        // A trailing slash is stripped because the format adds its own, so "res/" becomes "res"; a
        // version "1.2.3" becomes "123" and the URL is "res/hotfix{AF_PATH}123/{path}?t={ticks}".
        serverRes = serverRes.EndsWith("/") ? serverRes.Substring(0, serverRes.Length - 1) : serverRes;
        var format = "{0}/hotfix{1}{2}/{3}?t={4}";
        var afPath = Global.AF_PATH;
        var version = SDKApi.getVersion().Replace(".", string.Empty);
        // The tick count makes each request URL unique, so a cache does not serve an old copy.
        var url = string.Format(format, serverRes, afPath, version, this.path, DateTime.Now.Ticks);
        return url;
    }

    /// <summary>
    /// Only FuncInternal sets this, after a local md5 matched; the patch item always downloads from
    /// the server.
    /// </summary>
    public bool IsStreammingAssetExist { get; set; }

    public string GetStreammingAssetPath()
    {
        // Built from name, whereas the cache and server paths use path.
        return Global.ASSERT_PATH + this.name;
    }
}

/// <summary>
/// A manifest section made of a version string plus one DownloadItem read from "info".
/// </summary>
public class PatchItem
{
    public string version;

    public DownloadItem item;

    public PatchItem(JsonData jsons)
    {
        this.version = (string)jsons["version"];
        this.item = new DownloadItem(jsons["info"]);
    }

    /// <summary>
    /// An empty version counts as no patch, which makes CheckPatch clear the stored version and
    /// delete the patch cache.
    /// </summary>
    public bool IsEmpty()
    {
        return string.IsNullOrEmpty(this.version) || this.item == null;
    }

    public int GetFileSize()
    {
        bool flag = this.item == null;
        int result;
        if (flag)
        {
            result = 0;
        }
        else
        {
            result = this.item.size;
        }
        return result;
    }
}

/// <summary>
/// A version plus the "info" array of DownloadItems; one bad entry makes the whole constructor
/// throw.
/// </summary>
public class FuncItem
{
    public string version;

    public List<DownloadItem> items;

    public FuncItem(JsonData jsons)
    {
        this.version = (string)jsons["version"];
        JsonData jsonData = jsons["info"];
        int count = jsonData.Count;
        this.items = new List<DownloadItem>(count);
        for (int i = 0; i < count; i++)
        {
            JsonData jsons2 = jsonData[i];
            DownloadItem item = new DownloadItem(jsons2);
            this.items.Add(item);
        }
    }

    public bool IsEmpty()
    {
        return string.IsNullOrEmpty(this.version) || this.items == null || this.items.Count == 0;
    }

    /// <summary>
    /// Sums the item sizes in unchecked int arithmetic, e.g. 100 + 250 = 350; FuncInternal removes
    /// cached items, so a later call counts only the pending downloads.
    /// </summary>
    public int GetFileSize()
    {
        bool flag = this.items == null;
        int result;
        if (flag)
        {
            result = 0;
        }
        else
        {
            int num = 0;
            int i = 0;
            int count = this.items.Count;
            while (i < count)
            {
                num += this.items[i].size;
                i++;
            }
            result = num;
        }
        return result;
    }
}

/// <summary>
/// Both sections are optional. Patch is parsed first, so if "func" fails to parse, patch is kept,
/// func stays null, and the error is only logged.
/// </summary>
public class DownloadInfo
{
    public PatchItem patch = null;

    public FuncItem func = null;

    public DownloadInfo(JsonData jsons)
    {
        try
        {
            bool flag = Global.JsonDataContainsKey(jsons, "patch");
            if (flag)
            {
                this.patch = new PatchItem(jsons["patch"]);
            }
            bool flag2 = Global.JsonDataContainsKey(jsons, "func");
            if (flag2)
            {
                this.func = new FuncItem(jsons["func"]);
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }

    public int GetDownloadFileSize()
    {
        int num = 0;
        num += ((this.patch != null) ? this.patch.GetFileSize() : 0);
        return num + ((this.func != null) ? this.func.GetFileSize() : 0);
    }
}

public class PatchLoader
{
    /// <summary>
    /// Unlike GetServerPath, no slash is inserted after the server root, so Global.serverRes is
    /// expected to end with its own "/".
    /// </summary>
    public static readonly string URL_PATCH_FORMAT = "{0}hotfix{1}{2}/patch.json?t={3}";
    public static readonly string KEY_PATCH_VERSION = "KEY_PATCH_VERSION";
    public static readonly string KEY_FUNC_VERSION = "KEY_FUNC_VERSION";

    private int _startNumber = 0;

    private int _endNumber = 0;

    private DownloadInfo _downloadInfo;

    /// <summary>
    /// Counts patch applications; the patch part counts as done only when this is exactly 1.
    /// </summary>
    private int _luaPatchCount = 0;

    private int _luaFunctionCount = 0;

    private int _downloadFileSize = 0;

    /// <summary>
    /// Makes sure the completion message goes out at most once per Patch call, even though several
    /// callbacks reach CheckPostLuaDownload.
    /// </summary>
    private bool _completeSent = false;

    public void Patch()
    {
        _completeSent = false;
        var afPath = Global.AF_PATH;
        var version = SDKApi.getVersion().Replace(".", string.Empty);
        var url = string.Format(URL_PATCH_FORMAT, Global.serverRes, afPath, version, DateTime.Now.Ticks);
        Global.netload.LoadUrl(url, NetJsonLoadDown, null);
    }

    private void NetJsonLoadDown(object retValue, object param)
    {
        // An empty or non-string response skips parsing and sends message 36864 without the
        // failure dialog.
        var str = retValue as string;
        if (!string.IsNullOrEmpty(str))
        {
            ProcessNetJson(str, out _downloadInfo);
            if (_downloadInfo != null)
            {
                // The patch is checked before the func files; both call CheckPostLuaDownload,
                // which does nothing until both parts report done.
                CheckPatch();
                CheckFunc();
            }
            else
            {
                ShowBackToLoginDialog();
                Debug.LogError("PatchLoader::NetURLLoadDown cannot parse json str: " + str);
            }
        }
        else
        {
            MsgDispatch.SendMsg(36864, null, false);
        }
    }

    private void CheckFunc()
    {
        var funcItem = _downloadInfo.func;
        if (funcItem == null || funcItem.IsEmpty())
        {
            // With no func section, the stored func version and the whole function cache folder
            // are removed.
            ClearPlayerPrefs(KEY_FUNC_VERSION);
            var directoryPath = Global.APP_Path + "/cache/function/";
            if (Directory.Exists(directoryPath))
                Directory.Delete(directoryPath, true);
            CheckPostLuaDownload();
        }
        else
        {
            Global.uiMsgReceive.StartCoroutine(FuncInternal());
        }
    }

    private System.Collections.IEnumerator FuncInternal()
    {
        // Yielding once defers the file checks to the next frame.
        yield return null;

        var jsons = JsonMapper.ToObject("{}");
        var removal = new List<DownloadItem>();
        var funcs = _downloadInfo.func;
        foreach (var item in funcs.items)
        {
            var key = item.name;
            if (Global.JsonDataContainsKey(jsons, key))
            {
                var value = (string)jsons[key];
                if (value == item.md5)
                {
                    item.IsStreammingAssetExist = true;
                }
            }

            var currentFuncVersion = funcs.version;
            var playerPrefsFuncVerion = GetPlayerPrefs(KEY_FUNC_VERSION);
            var cachePath = item.GetCachePath();
            var playerPrefsMd5 = GetPlayerPrefs(item.GetPlayerPrefsKey());
            // An item is reused only if its cache file exists, its stored md5 matches, and the
            // stored func version matches. Any mismatch clears the shared version key, so for
            // items A, B and C with A stale, B and C also fail the version check and are
            // downloaded again.
            if (File.Exists(cachePath) && playerPrefsMd5 == item.md5 && currentFuncVersion == playerPrefsFuncVerion)
            {
                removal.Add(item);
            }
            else
            {
                ClearPlayerPrefs(KEY_FUNC_VERSION);
                if (File.Exists(cachePath))
                {
                    File.Delete(cachePath);
                }

                ClearPlayerPrefs(item.GetPlayerPrefsKey());
            }
        }

        // Items are removed after the loop because a List cannot be changed while foreach walks
        // it.
        foreach (var item2 in removal)
        {
            _downloadInfo.func.items.Remove(item2);
        }

        // When every item was cached, nothing is requested and completion is checked at once.
        if (_downloadInfo.func.items.Count == 0)
        {
            CheckPostLuaDownload();
        }
        else
        {
            foreach (var item3 in _downloadInfo.func.items)
            {
                // All remaining files are requested together; each callback adds to
                // _luaFunctionCount, which is compared with this shortened list.
                Global.netload.LoadPreData(item3.GetDownloadURL(), NetFunctionContentLoadDown, item3, false, true);
            }
        }
    }

    private void CheckPatch()
    {
        var patchItem = _downloadInfo.patch;
        if (patchItem == null || patchItem.IsEmpty())
        {
            ClearPlayerPrefs(KEY_PATCH_VERSION);
            var directoryPath = Global.APP_Path + "/cache/patch/";
            if (Directory.Exists(directoryPath))
                Directory.Delete(directoryPath, true);
            CheckPostLuaDownload();
        }
        else
        {
            var md5 = GetPlayerPrefs(patchItem.item.GetPlayerPrefsKey());
            var md52 = patchItem.item.md5;
            var playerPrefsPatchVersion = GetPlayerPrefs(KEY_PATCH_VERSION);
            var currentPatchVersion = patchItem.version;
            var cachePath = patchItem.item.GetCachePath();
            if (playerPrefsPatchVersion == currentPatchVersion && md5 == md52 && File.Exists(cachePath))
            {
                // A cached patch is counted and the completion check runs before the cached text
                // is handed to PatchScript.
                _luaPatchCount++;
                CheckPostLuaDownload();
                var patchFileData = System.IO.File.ReadAllText(cachePath);
                NewLuaManager.Instance.PatchScript(patchFileData, patchItem.item.name);
            }
            else
            {
                // The version and md5 keys are cleared before downloading, so an interrupted
                // download is not taken as cached on the next run.
                ClearPlayerPrefs(KEY_PATCH_VERSION);
                ClearPlayerPrefs(patchItem.item.GetPlayerPrefsKey());
                if (File.Exists(cachePath))
                {
                    File.Delete(cachePath);
                }

                var item = patchItem.item;
                var downloadURL = item.GetDownloadURL();
                Global.netload.LoadPreData(downloadURL, NetPatchContentLoadDown, patchItem, false, false);
            }
        }
    }

    private void NetPatchContentLoadDown(object retValue, object param)
    {
        var patchItem = param as PatchItem;
        var bytes = retValue as byte[];
        // The downloaded bytes must hash to the manifest md5; MatchesMd5 also rejects an empty
        // md5, and any failure shows the dialog instead.
        if (patchItem != null && bytes != null && MatchesMd5(bytes, patchItem.item.md5))
        {
            var item = patchItem.item;
            var cachePath = item.GetCachePath();
            if (File.Exists(cachePath))
            {
                File.Delete(cachePath);
            }

            Global.WriteBytes(cachePath, bytes);
            // Only the md5 is stored here; the patch version key is written later by
            // CheckPostLuaDownload, once the count reaches 1.
            SetPlayerPrefs(item.GetPlayerPrefsKey(), item.md5);
            var text = System.Text.Encoding.UTF8.GetString(bytes);
            NewLuaManager.Instance.PatchScript(text, item.name);
            UpdateText(patchItem.GetFileSize());
            _luaPatchCount++;
            CheckPostLuaDownload();
        }
        else
        {
            ShowBackToLoginDialog();
            Debug.LogError("!!! can NOT download patch content");
        }
    }

    private void Back2Login()
    {
        MsgDispatch.SendMsg(32839, null, true);
    }

    private void UpdateText(int fileSize)
    {
    }

    private void NetFunctionContentLoadDown(object retValue, object param)
    {
        var item = param as DownloadItem;
        var bytes = retValue as byte[];
        if (item != null && bytes != null && MatchesMd5(bytes, item.md5))
        {
            SetPlayerPrefs(item.GetPlayerPrefsKey(), item.md5);
            var cachePath = item.GetCachePath();
            if (File.Exists(cachePath))
            {
                File.Delete(cachePath);
            }

            Global.WriteBytes(cachePath, bytes);
            UpdateText(item.size);
            // Each verified file adds one to the count, and the func version is recorded only when
            // the count equals the number of pending items.
            _luaFunctionCount++;
            CheckPostLuaDownload();
        }
        else
        {
            ShowBackToLoginDialog();
            Debug.LogErrorFormat("failed to download func content: " + item.name);
        }
    }

    private void ShowBackToLoginDialog()
    {
        var confirmWindowParam = new ConfirmWindowParam();
        confirmWindowParam.text = "因为网络故障，导致资源更新失败！";
        // Confirming the dialog sends the same message id that completion sends, so the flow moves
        // on either way.
        confirmWindowParam.clickbutton = onConfirmTip;
        confirmWindowParam.needSelelctTipControl = false;
        MsgDispatch.SendMsg(32879,
            confirmWindowParam, false);
    }

    private void onConfirmTip(bool state)
    {
        MsgDispatch.SendMsg(36864, null, false);
    }

    /// <summary>
    /// Both parts must be done. The patch part is done if it is absent or applied exactly once, and
    /// the func part if it is absent or every pending file arrived: with 3 func items and 1 cached,
    /// the list holds 2, and the second download callback completes it.
    /// </summary>
    private void CheckPostLuaDownload()
    {
        var downloadPatchCompleteFlag = false;
        var patchItem = _downloadInfo.patch;
        if (patchItem == null || patchItem.IsEmpty())
        {
            downloadPatchCompleteFlag = true;

            ClearPlayerPrefs(KEY_PATCH_VERSION);
        }
        else if (_luaPatchCount == 1)
        {
            downloadPatchCompleteFlag = true;

            SetPlayerPrefs(KEY_PATCH_VERSION, patchItem.version);
        }
        else
        {
            // While the patch is still pending its version key stays cleared, so only a finished
            // run records it.
            ClearPlayerPrefs(KEY_PATCH_VERSION);
        }

        var downloadFuncCompleteFlag = false;
        var funcItem = _downloadInfo.func;
        if (funcItem == null || funcItem.IsEmpty())
        {
            downloadFuncCompleteFlag = true;
        }
        else if (_luaFunctionCount == funcItem.items.Count)
        {
            downloadFuncCompleteFlag = true;

            // The func version is stored only after every pending file is written, so a partial
            // run is checked again next time.
            SetPlayerPrefs(KEY_FUNC_VERSION, funcItem.version);
        }

        if (downloadPatchCompleteFlag && downloadFuncCompleteFlag && !_completeSent)
        {
            _completeSent = true;
            MsgDispatch.SendMsg(36864, null, false);
        }
    }

    /// <summary>
    /// Only JsonMapper errors reach this catch because DownloadInfo handles its own; the null
    /// result leads the caller to show the dialog.
    /// </summary>
    private void ProcessNetJson(string jsonStr, out DownloadInfo downloadInfo)
    {
        try
        {
            var jsons = JsonMapper.ToObject(jsonStr);
            downloadInfo = new DownloadInfo(jsons);
        }
        catch (Exception ex)
        {
            downloadInfo = null;
            Debug.LogError(ex.Message);
        }
    }

    private static bool MatchesMd5(byte[] bytes, string md5)
    {
        if (string.IsNullOrEmpty(md5))
            return false;

        using (var hasher = System.Security.Cryptography.MD5.Create())
        {
            // BitConverter gives "AB-CD-…"; removing the dashes leaves uppercase hex, which is
            // compared ignoring case against the trimmed manifest value.
            var hex = BitConverter.ToString(hasher.ComputeHash(bytes)).Replace("-", string.Empty);
            return string.Equals(hex, md5.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }

    public static void ClearPlayerPrefs(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }

    public static string GetPlayerPrefs(string key)
    {
        // A missing key reads as "", so it never equals a non-empty md5 or version from the
        // manifest.
        return PlayerPrefs.GetString(key, string.Empty);
    }

    public static void SetPlayerPrefs(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
}
