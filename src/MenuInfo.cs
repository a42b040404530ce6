/*
 * A menu button driven by an AfMenuItem: setting Item fills the label and count badge, then
 * applies the locked or unlocked look and the red point. While enabled it listens for red-point
 * and function-change messages to refresh those, and ShowSub forwards clicks to the controller
 * once the function is open.
 */
using UnityEngine;
using AFEngine;

public class MenuInfo : MonoBehaviour
{
    public UILabel nameLabel;
	public UISprite sprite;
    public GameObject pullDown;
    public UILabel tipCount;// AFMenu's child
    public GameObject singleRedPoint;
    public GameObject seletLight;
    private AfMenuItem item;
    private AfMenuController controller;
    [HideInInspector]
    public bool ShowSelectEffect = true;//是否显示选中后的特效
    private UILabel tip;

    public AfMenuItem Item
    {
        get { return item; }
        set
        {
            item = value;
           SetQuality(); 
        }
    }

    public AfMenuController Controller
    {
        private get { return controller; }
        set { controller = value; }
    }

    void OnEnable()
    {
        MsgDispatch.AddListener(Msg.RECEIVE_REDPOINTTIP, OnUpdateRedPointTip);
        MsgDispatch.AddListener(Msg.FunctionChange, OnFunctionState);
    }

    void Start()
    {
        // The red point is placed for button widths 144 and 122; any other width keeps its default
        // position.
        int botoonWidth = GetComponent<UISprite>().width;
        switch (botoonWidth)
        {
            case 144:
                singleRedPoint.transform.localPosition = new Vector3(65, 21.5f, 0f);
                break;
            case 122:
                singleRedPoint.transform.localPosition = new Vector3(54.2f, 21.7f, 0f);
                break;
            default:
                break;
        }
        
    }

    void OnDisable()
    {
        MsgDispatch.RemoveListener(Msg.RECEIVE_REDPOINTTIP, OnUpdateRedPointTip);
        MsgDispatch.RemoveListener(Msg.FunctionChange, OnFunctionState);
    }


    /// <summary>
    /// Visibility comes from the notice system's status for the label text; "神将" is always hidden
    /// here, and a shown "申请列表" point also triggers a guild member list refresh.
    /// </summary>
    private void OnUpdateRedPointTip(object param = null)
    {
        //根据配置来判断是否要显示红点提示
        bool isShow = Global.uiMsgReceive.mNoticeSystem.GetStatusByName(nameLabel.text) > 0;
        if (nameLabel.text == "神将")
        {//神将排除在外 红点提示由SQCtrl代为管理
            isShow = false;
        }

        //显示在武将按钮上的红点提示 
        singleRedPoint.SetActive(isShow);
        if (isShow && nameLabel.text == "申请列表")
        {
            //主动更新帮派成员信息，以免因为消息机制引发的问题
            Global.mInterClient.ListGuildMember(Global.mInterClient.mMainCharacter.mGuildName, 100);
        }
    }

    void OnFunctionState(object param = null)
    {
        // && binds tighter than ||, so the button is locked when the function is inactive, or when
        // it is "神将" and GetHaveSJ is false; the othersjattributepanel.winner path never gets the
        // locked look.
        if (!Global.CheckFunActive(item.Name, false) || item.Name == "神将" && !SQCtrl.Instance.GetHaveSJ)
        {
            if (item.Path != "othersjattributepanel.winner")
            {
                nameLabel.color = new Color(0.748f, 0.704f, 0.657f);
                nameLabel.transform.localPosition = new Vector3(0, 4, 0);
                // The tip label is cloned from nameLabel once and reused on later calls.
                if (tip == null)
                {
                    tip = GameObject.Instantiate(nameLabel) as UILabel;
                }

                tip.gameObject.SetActive(true);
                tip.bitmapFont = Global.mFont14;
                tip.transform.parent = nameLabel.transform.parent;
                tip.pivot = UIWidget.Pivot.Center;
                tip.transform.localPosition = new Vector3(0, -17f, 0);
                tip.transform.localScale = Vector3.one;
                tip.fontSize = 15;
                tip.color = new Color(0.748f, 0.704f, 0.657f);
                InterMsg.Level level = FunctionManager.Instance.GetOpenLevel(item.Name);

                tip.text = level + "开启";
                if (item.Name == "武魂")
                {
                    tip.text = "神将" + level + "开启";
                }
                if (item.Name == "符文")
                {
                    // The level is split into two parts: 305 reads as "武魂3阶5级开启".
                    tip.text = "武魂" + (int)level / 100 + "阶" + (int)level % 100 + "级开启";
                }
                if (item.Name == "神将" && !SQCtrl.Instance.GetHaveSJ)
                {
                    tip.text = "神将未激活";
                }

                sprite.spriteName = "button off";
                seletLight.SetActive(false);
                pullDown.SetActive(false);
                tipCount.gameObject.SetActive(false);
                return;
            }
        }
        // Unlocked look: label colour and position are restored and any tip is hidden.
        nameLabel.color = new Color(1f, 0.941f, 0.791f);
        nameLabel.transform.localPosition = Vector3.zero;
        if (tip != null)
        {
            tip.gameObject.SetActive(false);
        }
    }

    public void RefreshCount()
    {
    }

    /// <summary>
    /// DisplayName wins over Name. The count badge and pull-down show only when TipCount &gt; 0,
    /// then the lock state and red point are refreshed; a "神将" item on the winner path hides the
    /// whole button when otherHaveSJ is false.
    /// </summary>
    private void SetQuality()
    {
        if (!string.IsNullOrEmpty(item.DisplayName))
        {
            nameLabel.text = item.DisplayName;
        }
        else
        {
            nameLabel.text = item.Name;
        }

        if (item.TipCount > 0)
        {
            tipCount.text = item.TipCount.ToString();
            tipCount.gameObject.SetActive(true);
            pullDown.SetActive(true);
        }
        else
        {
            tipCount.gameObject.SetActive(false);
            pullDown.SetActive(false);
        }
        OnFunctionState();
        OnUpdateRedPointTip();

        //把Menu中的神将菜单去掉
        if (item.Name == "神将" && item.Path == "othersjattributepanel.winner" && !SQCtrl.Instance.otherHaveSJ)
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The winner path always forwards the click; other items need an active function, and "神将"
    /// also needs GetHaveSJ, else it alerts instead.
    /// </summary>
    public void ShowSub()
    {
        if (item.Path == "othersjattributepanel.winner")//转生不需要判定神将是否开启
        {
            controller.ClickHandler(item, this.gameObject);
            return;
        }

        if (Global.CheckFunActive(item.Name, true))
        {//武魂和神将可以点击，再提示神将尚未开启，隐藏处理在这里
            if (item.Name == "神将")
            {
                if (SQCtrl.Instance.GetHaveSJ)
                {
                    controller.ClickHandler(item, this.gameObject);
                    return;
                }
                else
                {
                    Global.Alert("神将未激活");
                    return;
                }
            }
            controller.ClickHandler(item, this.gameObject);
        }
    }

    /// <summary>
    /// Every type sets the "button on" sprite; only types other than 1 and 3 also light the
    /// selection glow, and only when ShowSelectEffect is true.
    /// </summary>
    public void ButtonSelect(int type)
    {
        if (type == 1 || type == 3)
        {
            sprite.spriteName = "button on";
        }
        else
        {
            sprite.spriteName = "button on";
            if (ShowSelectEffect)
            {
                seletLight.SetActive(true);
            }
            
        }

    }

    /// <summary>
    /// Deselecting also hides the pull-down.
    /// </summary>
    public void ButtonUnselect()
    {
        sprite.spriteName = "button off";
        seletLight.SetActive(false);
        HidePullDown();
    }

    public void ShowPullDown()
    {
        pullDown.SetActive(true);
    }

    public void HidePullDown()
    {
        pullDown.SetActive(false);
    }

}
