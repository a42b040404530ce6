/*
 * Holds the scene's quick-buy entry point as a static instance, which is null until Awake runs.
 * Show opens the QuickBuyUIPanel, passes it the module and buy callback, and asks the server for
 * the given shop type's items. Show_CheckItem first switches the panel into bag-checking mode.
 */
using UnityEngine;
using System;
public class QuickBuyMgr : MonoBehaviour
{
    private static QuickBuyMgr m_instance;
    public QuickBuyUIPanel m_panel;
    public UIPanel m_mainPanel;
    public UIPanel m_itemPanel;

    public static QuickBuyMgr Instance
    {
        get
        {
            return m_instance;
        }
    }

    void Awake()
    {
        m_instance = this;
    }

    public void Show(int shopType, string module, Action<int> buyCallback = null, int depth = 96)
    {
        // A missing panel or a shop type of -1 does nothing.
        if (m_panel != null && shopType != -1)
        {
            AfWindowMgr.Instance.ChangeCurWindowPanel(this.gameObject, 0);
            m_panel.gameObject.SetActive(true);
            m_panel.SetModule(module);
            m_panel.SetBuyCallback(buyCallback);
            Shop.Msg_C_S_Shop_Notify_Item msg = new Shop.Msg_C_S_Shop_Notify_Item();
            msg.nType = shopType;
            Global.SendLuaMsg("Shop", 100, msg);
        }
    }

    public void Show_CheckItem(int shopType, string module, Action<int> buyCallback = null, int depth = 96)
    {
        // Set before the request goes out, so rows built from the reply use bag-checking mode;
        // closing the panel turns it off again.
        m_panel.isCheckBagItem = true;
        Show(shopType, module, buyCallback, depth);
    }
}
