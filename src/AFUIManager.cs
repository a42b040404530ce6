using UnityEngine;

/// <summary>
/// The window manager as the older panels reach it: Open is UIManager.OpenCommon, putting the window
/// under the UI root's Windows when underUIRoot is set.
/// </summary>
public class AFUIManager
{
    private static AFUIManager mInstance;

    public static AFUIManager GetInstance()
    {
        if (mInstance == null)
            mInstance = new AFUIManager();
        return mInstance;
    }

    public GameObject Open(string name, object msg, System.Action<GameObject> onOpened, bool closeOthers, bool underUIRoot)
    {
        Transform parent = underUIRoot ? Global.uiMsgReceive.Windows.transform : null;
        return UIManager.GetInstance().OpenCommon(name, msg, onOpened, parent, closeOthers);
    }
}
