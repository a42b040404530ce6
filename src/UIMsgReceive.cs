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
    /// The main game screen's controller, set in the scene.
    /// </summary>
    public GamePanelController _GamePanelController;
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
    /// <summary>
    /// The platform SDK's receiver: charges go through it.
    /// </summary>
    public Recieve m_Recieve = new Recieve();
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
    /// The small map at the top right, set in the scene.
    /// </summary>
    public LittleMap littleMap;
    private GameObject mLoadingTip;

    /// <summary>
    /// The loading tip shown while a panel waits for the server: a child "LoadingTip", made on
    /// first use, hidden until ShowLoadingTip.
    /// </summary>
    public GameObject LoadingTip
    {
        get
        {
            if (mLoadingTip == null)
            {
                mLoadingTip = new GameObject("LoadingTip");
                mLoadingTip.transform.parent = transform;
                mLoadingTip.AddComponent<UIPanel>();
                mLoadingTip.SetActive(false);
            }
            return mLoadingTip;
        }
    }

    /// <summary>
    /// Shows the loading tip over the windows below depth, at position, until HideLoadingTip.
    /// </summary>
    public void ShowLoadingTip(int depth, Vector3 position)
    {
        LoadingTip.GetComponent<UIPanel>().depth = depth;
        LoadingTip.transform.localPosition = position;
        LoadingTip.SetActive(true);
    }

    public void HideLoadingTip()
    {
        LoadingTip.SetActive(false);
    }

    /// <summary>
    /// The loading tip under its other name.
    /// </summary>
    public GameObject JiaZai
    {
        get { return LoadingTip; }
    }

    /// <summary>
    /// The red packets opened, by packet type: 1 when the player got coins from it, 2 when not.
    /// </summary>
    public Dictionary<int, int> HongBaoState = new Dictionary<int, int>();

    public void HongBaoStateUpdate(int type, int state)
    {
        HongBaoState[type] = state;
    }

    /// <summary>
    /// The UI root holds the top-right anchor (Global.mRTAnchor): a child "RTAnchor" at the
    /// screen's top-right corner, half the screen's pixels from the centre.
    /// </summary>
    private void Awake()
    {
        GameObject anchor = new GameObject("RTAnchor");
        anchor.transform.parent = transform;
        anchor.transform.localPosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        Global.mRTAnchor = anchor.AddComponent<UIAnchor>();
    }

    /// <summary>
    /// The chat panel shows the server's window notices (GATE_SWINDOWINFO: lv, flags, msg) as
    /// system messages and tips, and the money changes (16144) and the alerts (32834) as floating
    /// tips. Event 32879 opens the confirm window with its ConfirmWindowParam. An NPC talk (13313)
    /// with a panel section opens its activity panel.
    /// </summary>
    private void OnEnable()
    {
        AFEngine.MsgDispatch.AddListener(InterMsg.MsgDefine.GATE_SWINDOWINFO, OnWindowInfo);
        AFEngine.MsgDispatch.AddListener(16144, OnMoneyChange);
        AFEngine.MsgDispatch.AddListener(13313, OnNpcTalk);
        AFEngine.MsgDispatch.AddListener(32834, OnAlert);
        AFEngine.MsgDispatch.AddListener(32879, OnConfirm);
    }

    private void OnDisable()
    {
        AFEngine.MsgDispatch.RemoveListener(InterMsg.MsgDefine.GATE_SWINDOWINFO, OnWindowInfo);
        AFEngine.MsgDispatch.RemoveListener(16144, OnMoneyChange);
        AFEngine.MsgDispatch.RemoveListener(13313, OnNpcTalk);
        AFEngine.MsgDispatch.RemoveListener(32834, OnAlert);
        AFEngine.MsgDispatch.RemoveListener(32879, OnConfirm);
    }

    /// <summary>
    /// PhantomPanel when the item section holds its cost and reward items, TimedActivityPanel when
    /// it is empty (that panel does not use it); each Init reads the talk's dict {srcid, msg}.
    /// </summary>
    private void OnNpcTalk(object param)
    {
        string msg = (string)((Dictionary<object, object>)param)["msg"];
        if (msg.Contains("[/panel]"))
            UIManager.GetInstance().Open(msg.Contains("[item][/item]") ? "TimedActivityPanel" : "PhantomPanel", param);
    }

    private void OnWindowInfo(object param)
    {
        if (_ChatMessage != null)
            _ChatMessage.ShowSystemMessage(param);
    }

    private void OnMoneyChange(object param)
    {
        if (_ChatMessage != null)
            _ChatMessage.GetMoneyMessage(param);
    }

    private void OnAlert(object param)
    {
        if (_ChatMessage != null)
            _ChatMessage.m_normalFloatingTips.Show(new MessageTip { mMessage = (string)param });
    }

    private void OnConfirm(object param)
    {
        UIManager.GetInstance().Open("confirmwindow", param);
    }

    /// <summary>
    /// Calls back with the definition of the item type: at once when it is known, otherwise when the
    /// server's answer arrives (EquipUtil.GetDesp). Type id 0 (an empty slot) gives null at once.
    /// </summary>
    public void getInterItemDef(int typeID, System.Action<InterMsg.InterItemDef> callback)
    {
        if (typeID <= 0)
        {
            callback(null);
            return;
        }
        EquipUtil.GetDesp(typeID, delegate (InterMsg.InterItemDef def, object param) { callback(def); });
    }

    /// <summary>
    /// The success, failure and level-up effects: each shows for a second at the world position,
    /// under Windows.
    /// </summary>
    public void PlaySucceedEffect(Vector3 position)
    {
        PlayEffect("SucceedEffect", position);
    }

    public void PlayFailedEffect(Vector3 position)
    {
        PlayEffect("FailedEffect", position);
    }

    public void PlayLevelUPEffect(Vector3 position)
    {
        PlayEffect("LevelUPEffect", position);
    }

    private void PlayEffect(string name, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = Windows.transform;
        go.transform.position = position;
        Destroy(go, 1f);
    }

    /// <summary>
    /// Opens the recharge page of the server-opening activities.
    /// </summary>
    public void ShowChargeActivityPanel()
    {
        UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("开服活动", null, "充值"));
    }

    /// <summary>
    /// The day of the server since it opened (1 on the first day).
    /// </summary>
    public int ServerStartDay;
    /// <summary>
    /// The rotary of the main screen: the skill and item shortcut slots, set in the scene.
    /// </summary>
    public Rotary Rotary;
}
