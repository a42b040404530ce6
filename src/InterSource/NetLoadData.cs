using System.Collections;
using System.IO;
using AFEngine;
using UnityEngine;

namespace InterSource
{
  /// <summary>
  /// The game's loader (Global.netload). A URL (http://, file://) is fetched with WWW; a path is
  /// read from the file system, as given or under the resources folder. The result reaches the
  /// callback in a later frame, after the fetch; what no file holds comes from Resources at once.
  /// </summary>
  public class NetLoadData
  {
    private Loader mLoader;

    /// <summary>
    /// Loads a resource of the game (such as ASSERT_PATH + "titledef.winner") and hands it to
    /// callback: the file's content as a TextAsset, or, when there is no such file, the resource
    /// of the same name without folder and extension (Resources.Load("titledef")). A failed
    /// download gives null. The last flag is passed by the callers and changes nothing here.
    /// </summary>
    public void LoadResource(string path, LoadCallback callback, object param = null, bool flag = false)
    {
      string url = ToUrl(path);
      if (url != null)
      {
        Fetch(url, path, callback, param, false);
        return;
      }
      string name = path;
      if (!string.IsNullOrEmpty(Global.ASSERT_PATH) && name.StartsWith(Global.ASSERT_PATH))
        name = name.Substring(Global.ASSERT_PATH.Length);
      name = Path.ChangeExtension(name, null);
      callback(Resources.Load(name), param);
    }

    /// <summary>
    /// Loads the bytes of a data file of the game (such as "data/i/1001.png") or of a URL and hands
    /// them to callback as a byte[]; null when the download failed or a file other than a picture
    /// is missing. A missing picture (.png, .jpg) gives a blank placeholder (no bytes), as Resources
    /// gives one for a missing prefab, in a later frame as a fetched file comes. The two flags are
    /// passed by the callers and change nothing here.
    /// </summary>
    public void LoadData(string path, LoadCallback callback, object param = null, bool flag = false, bool flag2 = false)
    {
      string url = ToUrl(path);
      if (url == null)
      {
        string ext = Path.GetExtension(Local(path ?? string.Empty)).ToLowerInvariant();
        if (ext == ".png" || ext == ".jpg")
          Run(Blank(callback, param));
        else
          callback(null, param);
        return;
      }
      Fetch(url, path, callback, param, true);
    }

    /// <summary>
    /// Loads a URL or a path (such as a hotfix list) and hands its text to callback as a string;
    /// null when it is missing or the download failed.
    /// </summary>
    public void LoadUrl(string url, LoadCallback callback, object param = null)
    {
      LoadText(url, callback, param);
    }

    /// <summary>
    /// Loads the text of a file of the game (such as ASSERT_PATH + "xml/FunctionVersion.xml") or of a
    /// URL and hands it to callback as a string; null when it is missing or the download failed. The
    /// flag is passed by the callers and changes nothing here.
    /// </summary>
    public void LoadText(string path, LoadCallback callback, object param = null, bool flag = false)
    {
      string url = ToUrl(path);
      if (url == null)
      {
        callback(null, param);
        return;
      }
      Fetch(url, path, callback, param, false, true);
    }

    /// <summary>
    /// Loads the bytes of a URL ahead of their use (the hotfix files) and hands them to callback as
    /// a byte[], as LoadData does.
    /// </summary>
    public void LoadPreData(string url, LoadCallback callback, object param = null, bool flag = false, bool flag2 = false)
    {
      LoadData(url, callback, param, flag, flag2);
    }

    /// <summary>
    /// The URL to fetch path from: a URL as it is (a file:// one without its query), a file that
    /// exists (as given, else under Resources.RootPath) as a file:// URL; null when there is no such
    /// file.
    /// </summary>
    private static string ToUrl(string path)
    {
      if (string.IsNullOrEmpty(path))
        return null;
      if (path.StartsWith("file://"))
        return Local(path);
      if (path.Contains("://"))
        return path;
      // A query (such as "?t=" against caches) means nothing to a file.
      path = Local(path);
      if (File.Exists(path))
        return "file://" + Path.GetFullPath(path);
      string inResources = Path.Combine(Resources.RootPath, path);
      if (File.Exists(inResources))
        return "file://" + Path.GetFullPath(inResources);
      return null;
    }

    // A file's path or file:// URL without its query.
    private static string Local(string path)
    {
      int query = path.IndexOf('?');
      return query < 0 ? path : path.Substring(0, query);
    }

    private void Fetch(string url, string path, LoadCallback callback, object param, bool bytes, bool text = false)
    {
      Run(Wait(new WWW(url), path, callback, param, bytes, text));
    }

    private void Run(IEnumerator routine)
    {
      if (mLoader == null)
        mLoader = new GameObject("NetLoadData").AddComponent<Loader>();
      mLoader.StartCoroutine(routine);
    }

    // A missing picture's blank placeholder, handed on in the next frame.
    private static IEnumerator Blank(LoadCallback callback, object param)
    {
      yield return null;
      callback(new byte[0], param);
    }

    private static IEnumerator Wait(WWW www, string path, LoadCallback callback, object param, bool bytes, bool text)
    {
      yield return www;
      if (!string.IsNullOrEmpty(www.error))
      {
        Debug.LogError("load " + www.url + " failed: " + www.error);
        callback(null, param);
        yield break;
      }
      if (bytes)
      {
        callback(www.bytes, param);
        yield break;
      }
      if (text)
      {
        callback(www.text, param);
        yield break;
      }
      TextAsset asset = new TextAsset(www.bytes);
      asset.name = Path.GetFileNameWithoutExtension(path);
      callback(asset, param);
    }

    // Runs the coroutines that wait for the fetches and the placeholders.
    private class Loader : MonoBehaviour
    {
    }
  }
}
