/*
 * Drives a pop-up list of text buttons. Show looks up the scroll view's panel and calls Init,
 * which reuses or clones pooled buttons for each name, sizes the background and hides the surplus.
 * A delayed YeildInit then enables dragging only for five or more names. Clicking a button opens a
 * menu window chosen by its text and hides the panel, while the Gou button toggles a flag on the
 * shared game panel controller.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Assets.CummonScript.Unity;

/// <summary>
/// 自己写的右下角功能面板
/// </summary>
public class PowerBg_right_SubBtnPanel : MonoBehaviour
{
    #region Public   
    public GameObject Gou;

    public Transform Btn_Gou;

    /// <summary>
    /// 按钮预制
    /// </summary>
    public GameObject BtnPrefab;

    /// <summary>
    /// 拖动条
    /// </summary>
    public UIScrollView scrollview;

    /// <summary>
    /// 父类panel
    /// </summary>
    private UIPanel Curpanel;

    /// <summary>
    /// 背景
    /// </summary>
    public UISprite BG;

    public GameObject ICO;

    #endregion
    #region Private
    /// <summary>
    /// 按钮字体List
    /// </summary>
    private List<string> BtnsNames;

    /// <summary>
    /// 按钮实体List
    /// </summary>
    private List<AfButton> BtnsTemp = new List<AfButton>();

    #endregion

    public UIGrid otherGrid;
    //自动剪裁
    private bool ISNeedUpdatePanelClicp = true;



    private static Dictionary<string, int> wv;

    private void Awake()
    {
        // The assignment replaces any click handler already set on Btn_Gou.
        UIEventListener.Get(Btn_Gou.gameObject).onClick = Btn_GouClick;
    }
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The panel lookup runs only once. The drag amount is reset to the top after the buttons are
    /// laid out.
    /// </summary>
    public void Show(List<string> BtnsNames)
    {
        if (Curpanel == null)
        {
            Curpanel = scrollview.GetComponent<UIPanel>();
        } 
        
       
        Init(BtnsNames);
        this.gameObject.SetActive(true);
        scrollview.SetDragAmount(0, 0, false); 
        // Cancelling first leaves a single pending YeildInit when Show is called again within 0.3
        // s, so the last list decides whether dragging is enabled.
        CancelInvoke("YeildInit");
         Invoke("YeildInit",0.3f); 
    }

    void YeildInit()
    {
        // The threshold 5 matches BtnCreate, where five or more names get the fixed 212-high
        // background.
        if (BtnsNames.Count < 5)
        {
            scrollview.enabled = false;  
        }
        else
        {
            scrollview.enabled = true;  
        }
    }
    /// <summary>
    /// 初始化面板
    /// </summary>
    /// <param name="BtnsNames">按钮文字组</param>
    private void Init(List<string> BtnsNames)
    {
        

        // Keeps the caller's list itself, not a copy; BtnCreate and BtnHide read its Count.
        this.BtnsNames = BtnsNames;
        BtnCreate();

        // BtnCreate has already grown BtnsTemp to at least BtnsNames.Count, so indexing by i stays
        // in range. ID is the button's position in the list.
        for (int i = 0; i < BtnsNames.Count; i++)
        {
            BtnsTemp[i].m_label.text = BtnsNames[i];
            BtnsTemp[i].ID = i;
            BtnsTemp[i].Msg = BtnsNames[i];
            BtnsTemp[i].onClick = BtnsClick;
            
            BtnsTemp[i].SetActive(true);
        }
        BtnHide();
    }

    /// <summary>
    /// 根据字体个数创建按钮。
    /// </summary>
    private void BtnCreate()
    {
        // Five or more names, and also an empty list, take the default branch that turns scrolling
        // on. YeildInit later sets the final state.
        switch (BtnsNames.Count)
        {
            case  1:
                ISNeedUpdatePanelClicp = true;
                break;
            case 2:
                ISNeedUpdatePanelClicp = true;
                break;
            case 3:
                ISNeedUpdatePanelClicp = true;
                break;
            case 4:
                ISNeedUpdatePanelClicp = true;
                break;
            default:
                scrollview.enabled = true;
                scrollview.SetDragAmount(0, 0, false);
             
                break; 
        }
        var a = BtnsNames.Count < 5;
        // Height is 46 per row plus 9. Three names give 147, five or more fix it at 212, and an
        // empty list gives 9.
        BG.height = a?BtnsNames.Count * 46+9:212;

        // Enough pooled buttons already exist; Init hides the surplus.
        if (BtnsTemp.Count >= BtnsNames.Count)
        {
            return;
        }

        // Clones share the prefab's parent and are stacked 46 units apart, so the button at index
        // 2 sits at y = -92, matching the 46-unit rows of the background.
        for (int i = BtnsTemp.Count; i < BtnsNames.Count; i++)
        {
            GameObject ButtonTemp = (GameObject)Instantiate(BtnPrefab);
            ButtonTemp.transform.parent = BtnPrefab.transform.parent;
            ButtonTemp.transform.localScale = UnityEngine.Vector3.one;
            ButtonTemp.transform.localPosition = new UnityEngine.Vector3(0, -46 * i, 0);
            BtnsTemp.Add(ButtonTemp.GetComponent<AfButton>());
        }

        scrollview.SetDragAmount(0, 0, false);
        BtnHide();
    }

    /// <summary>
    /// 隐藏未创建按钮。  
    /// </summary>
    private void BtnHide()
    {
        // Pooled buttons beyond the current name count stay in BtnsTemp but are deactivated.
        for (int i = BtnsNames.Count; i < BtnsTemp.Count; i++)
        {
            BtnsTemp[i].SetActive(false);
        }
    }

    /// <summary>
    /// 按钮点击事件。
    /// </summary>
    public void BtnsClick(int id, string msg)
    {
        // msg is the button text set in Init, so each case matches a label and opens "afmenu" with
        // its own FullShieldWindowMsg. Text that matches no case opens nothing, but the panel
        // still hides.
        switch (msg)
        {
            case "内功升级":
                UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("内功"));
                break;
            case "人物转生":
                UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("转生"));
                break;
            case "人物轮回":
                UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("轮回"));
                break;
            case "神符升级":
                UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("神器", null, "神符","menu_shenqisystem"));
                break;
            case "神盾升级":
                UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("神器", null, "神盾", "menu_shenqisystem"));
                break;
            case "神剑升级":
                UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("神器", null, "神剑", "menu_shenqisystem"));
                break;
            case "神珠升级":
                UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("神器", null, "神珠", "menu_shenqisystem"));
                break;
            case "成就奖励":
                UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("成就"));
                break;
            case "升级勋章":
                UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("勋章"));
                break;
            case "BOSS积分":
                UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("BOSS", null, 3));
                break;
            case "特戒升级":
                UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("特戒"));
                break;
            case "翅膀升阶":
                UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("翅膀升阶"));
                break;
            case "坐骑升阶":
                UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("坐骑"));
                break;
            case "魂石升级":
                UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("魂石"));
                break;
            default:
                break;
        }
        Hide();
    }

    #region Update

    public void Btn_GouClick(GameObject g)
    {
        // Flips the flag on the shared controller and mirrors it onto Gou and ICO, then
        // repositions otherGrid so its layout follows the changed children.
        Global.uiMsgReceive._GamePanelController.PowerBg_rightShow = !Global.uiMsgReceive._GamePanelController.PowerBg_rightShow;
       
        Gou.SetActive(Global.uiMsgReceive._GamePanelController.PowerBg_rightShow);
        ICO.SetActive(Global.uiMsgReceive._GamePanelController.PowerBg_rightShow);
        otherGrid.Reposition();
    }
    #endregion
}
