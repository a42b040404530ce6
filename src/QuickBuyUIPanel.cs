/*
 * Lists quick-buy items for one shop and relays purchase results. While enabled, it listens for
 * window 10006 replies and bag refreshes. Talkid 1 rebuilds the rows from the item list, passing
 * each row the current module and bag-check flag. Talkid 2 passes the bought count to the caller's
 * callback. Bag refreshes update each active row. Disabling the panel hides every row, and the
 * close button also clears the rows, the callback and the bag-check flag before deactivating the
 * panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;

public class QuickBuyUIPanel : MonoBehaviour
{
    public QuickBuyItem m_prefab_item;
    public GameObject m_content;
    public Transform m_root;
    public UIGrid m_grid;

    public UIButton m_btn_close;
    private List<QuickBuyItem> m_list = new List<QuickBuyItem>();

    private string m_module;
    private Action<int> m_buySuccessCallback;
    public bool isCheckBagItem;

    void Awake()
    {
        m_btn_close.onClick.Add(new EventDelegate(OnCloseButtonClick));
        m_btn_close.onPress.Add(new EventDelegate(PlaySound));
    }

    void OnEnable()
    {
        AFEngine.MsgDispatch.AddListener((int)AFEngine.Msg.COMMON_LUA_MSG, CommonLuaMsg);
        AFEngine.MsgDispatch.AddListener((int)AFEngine.Msg.BAG_RefreshBagItemView, OnItemChange);
    }

    void OnDisable()
    {
        AFEngine.MsgDispatch.RemoveListener((int)AFEngine.Msg.COMMON_LUA_MSG, CommonLuaMsg);
        AFEngine.MsgDispatch.RemoveListener((int)AFEngine.Msg.BAG_RefreshBagItemView, OnItemChange);

        // Rows are hidden, not destroyed, so the list can reuse them on the next shop reply.
        HideAll();
    }

    private void CommonLuaMsg(object param)
    {
        Dictionary<object, object> m = param as Dictionary<object, object>;

        int windowid = (int)m["windowid"];
        int talkid = (int)m["talkid"];

        Stream msg = (Stream)m["msg"];

        if (windowid != 10006)
        {
            return;
        }
        if (msg == null)
        {
            return;
        }
        // A deserialization failure is caught and only its message is logged, so the panel stays
        // as it was.
        try
        {
            switch (talkid)
            {
                case 1:
                    Shop.Msg_S_C_Shop_Send_Item info = Global.ProtoDeserialize<Shop.Msg_S_C_Shop_Send_Item>(msg);
                    OnShopResp(info);
                    break;
                case 2:
                    {
                        // The buy count is read only when a callback is set; otherwise the reply
                        // is ignored.
                        if (m_buySuccessCallback != null)
                        {
                            Shop.Msg_S_C_Num_Item num = Global.ProtoDeserialize<Shop.Msg_S_C_Num_Item>(msg);
                            m_buySuccessCallback(num.nCount);
                        }
                    }
                    break;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    private void OnShopResp(Shop.Msg_S_C_Shop_Send_Item info)
    {
        InitItem(info.itemList);
    }

    private void OnItemChange(object param)
    {
        foreach (QuickBuyItem item in m_list)
        {
            if (item.gameObject.activeSelf)
            {
                item.OnItemChange();
            }
        }
    }

    private void InitItem(List<Shop.sShopItemInfo> datas)
    {
        UIUtils.SetUIItemList(m_root, m_prefab_item, datas, ref m_list,
            (data, item, index) =>
            {
                // nIsUse equal to 1 turns on buy-and-use. isCheckBagItem is read at build time, so
                // it must be set before the shop reply arrives.
                item.SetParam(data.nItemID, data.nID, data.nPrice, data.nCostID, data.nIsUse == 1, isCheckBagItem, m_module);
            },
            null, true);
    }

    public void SetModule(string module)
    {
        m_module = module;
    }

    public void SetBuyCallback(Action<int> callback)
    {
        // The callback replaces any earlier one, so only the latest caller is notified.
        m_buySuccessCallback = callback;
    }

    private void OnCloseButtonClick()
    {
        // Only active rows are cleared; hidden pooled rows keep their old values until they are
        // reused.
        for (int i = 0, size = m_list.Count; i < size; i++)
        {
            if (m_list[i].gameObject.activeSelf)
            {
                m_list[i].Clear();
            }
        }
        m_buySuccessCallback = null;
        // Resetting the flag here means the next plain Show builds rows in buy mode.
        isCheckBagItem = false;
        gameObject.SetActive(false);
    }

    private void HideAll()
    {
        foreach (QuickBuyItem item in m_list)
        {
            item.gameObject.SetActive(false);
        }
    }

    private void PlaySound()
    {
        Global.OpenCloseSound();
    }
}
