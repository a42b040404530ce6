using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI root's receiver: it holds the panels and services that the game's code reaches through
/// UIMsgReceive.instance and Global.uiMsgReceive.
/// </summary>
public class UIMsgReceive : MonoBehaviour
{
    public static UIMsgReceive instance;
    /// <summary>
    /// Recharge state by kind; CareState[0] == 0 means the player has never recharged.
    /// </summary>
    public static Dictionary<int, int> CareState = new Dictionary<int, int>();
    public ChatMessage _ChatMessage;
    /// <summary>
    /// The mails kept on this machine (battle reports), oldest first, each as "0#" + text;
    /// saved as one file per character, joined with '@'.
    /// </summary>
    public static List<string> mLocalEmail = new List<string>();
    /// <summary>
    /// The red-point notices of the menus and panels.
    /// </summary>
    public NoticeIconSystem mNoticeSystem = new NoticeIconSystem();
    /// <summary>
    /// Seconds the server's clock is ahead of this machine's.
    /// </summary>
    public double mServerTimeDiff;
    /// <summary>
    /// World units per screen pixel.
    /// </summary>
    public float mUIFactor = 1f;
    private GameObject mWindows;

    /// <summary>
    /// The parent of the windows opened on the UI root: a child "Windows", made on first use.
    /// </summary>
    public GameObject Windows
    {
        get
        {
            if (mWindows == null)
            {
                mWindows = new GameObject("Windows");
                mWindows.transform.parent = transform;
            }
            return mWindows;
        }
    }

    /// <summary>
    /// Opens the recharge page of the server-opening activities.
    /// </summary>
    public void ShowChargeActivityPanel()
    {
        UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("开服活动", null, "充值"));
    }
}
