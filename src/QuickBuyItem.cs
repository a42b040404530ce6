/*
 * Shows one row of the quick-buy list. SetParam stores the shop entry, starts loading the item
 * through CommonItem, and marks the row ready when the load callback fires. UpdateView then picks
 * between use mode, when bag checking is on and the bag holds the item, and buy mode. Buy mode
 * opens a confirmation through CONFIRM_SHOW and, on confirm with enough money, sends Shop request
 * 101. Bag changes refresh the row only in bag-checking mode, and Clear resets the stored values.
 */
using UnityEngine;

public class QuickBuyItem : MonoBehaviour
{
    public string m_module = "default";
    public CommonItem item;
    public UILabel m_lbl_price;
    public UILabel m_lbl_buyLabel;
    public UILabel m_lbl_curNum;
    public UISprite m_spt_currency;
    public UIButton m_btn_buy;

    private int m_itemId;
    private int m_id;
    private int m_price;
    private int m_currency;
    private int m_num = 1;
    private bool m_checkBagItem;
    private bool m_autoUse;

    private bool isLoadDone;

    void Awake()
    {
        m_btn_buy.onPress.Add(new EventDelegate(Global.OpenCloseSound));
    }

    public void SetParam(int itemTypeId, int id, int price, int currency, bool autoUse, bool checkBagItem, string module)
    {
        // An empty module logs an error and returns before anything changes, so the row keeps its
        // previous contents.
        if (string.IsNullOrEmpty(module))
        {
            Debug.LogError("Module name is null or empty!!!");
            return;
        }
        isLoadDone = false;
        // isLoadDone turns true only when this load callback runs; until then, buy clicks are
        // ignored.
        item.SetItem(itemTypeId, true, delegate
        {
            isLoadDone = true;
        }, true);
        m_itemId = itemTypeId;
        m_id = id;
        m_price = price;
        m_currency = currency;
        m_module = module;
        m_autoUse = autoUse;
        m_checkBagItem = checkBagItem;

        UpdateView();
    }

    private void UpdateView()
    {
        // Clearing first leaves the button with exactly one click handler after repeated
        // refreshes.
        m_btn_buy.onClick.Clear();
        long num = Global.GetItemNum(m_itemId);
        // Use mode needs both bag checking and a positive count. It hides the price and currency
        // and shows the owned amount. Buy mode labels the button by autoUse and blanks the count.
        if (m_checkBagItem && num > 0)
        {
            m_lbl_buyLabel.text = "使用";
            m_btn_buy.onClick.Add(new EventDelegate(OnQuickUseItem));
            m_spt_currency.spriteName = "empty";
            m_lbl_price.text = string.Empty;
            SetCurrentNum((int)num);
        }
        else
        {
            m_lbl_buyLabel.text = m_autoUse ? "购买并使用" : "购买";
            m_btn_buy.onClick.Add(new EventDelegate(OnBuyButtonClick));
            m_spt_currency.spriteName = Global.GetCurrencyIcon(m_currency);
            m_lbl_price.text = m_price.ToString();
            SetCurrentNum(0);
        }
    }

    private void SetCurrentNum(int num)
    {
        if (m_lbl_curNum != null)
        {
            if (num > 0)
            {
                m_lbl_curNum.text = "拥有：" + num;
            }
            else
            {
                m_lbl_curNum.text = string.Empty;
            }
        }
    }

    public void OnItemChange()
    {
        if (m_checkBagItem)
        {
            UpdateView();
        }
    }

    public void OnBuyButtonClick()
    {
        if (!isLoadDone)
        {
            return;
        }

        string color = "[000000]";
        // Without an item definition, the name is empty and the color stays black.
        if (item.ItemDef != null)
        {
            color = EquipUtil.GetEffectColorCode(item.ItemDef.mQuality);
        }
        ConfirmWindowParam param;
        {
            param = new ConfirmWindowParam();
            param.text = string.Format("您确定要花费{0}{1}购买{2}*{3}",
                m_price, Global.GetCurrencyName(m_currency), color + (item.ItemDef != null ? item.ItemDef.mName : string.Empty) + "[-]", m_num.ToString());
            param.clickbutton = (bool ok) =>
                {
                    // The cost checked is m_num * m_price. m_num is set only to 1 here, so a price
                    // of 50 checks 50. Declining, or lacking the money, sends nothing.
                    if (ok && Global.CheckMoneyEnough(m_currency, m_num * m_price, true))
                    {
                        Shop.Msg_C_S_Shop_Buy buy = new Shop.Msg_C_S_Shop_Buy();
                        buy.nID = m_id;
                        buy.nCount = m_num;
                        buy.nParam1 = 1;
                        Global.SendLuaMsg("Shop", 101, buy);
                    }
                };
            param.needSelelctTipControl = true;
            param.selectKey = m_module;
        }
        AFEngine.MsgDispatch.SendMsg((int)AFEngine.Msg.CONFIRM_SHOW, param, false);
    }

    public void OnQuickUseItem()
    {
        // Uses one item from its bag slot; if the item is not in the bag, nothing happens.
        InterMsg.InterItem bagitem = Global.GetItemInBagById(m_itemId);
        if (bagitem != null)
        {
            Global.mInterClient.BagUseItem(bagitem.mPosition, bagitem.mTypeID, 1);
        }
    }

    public void Clear()
    {
        item.Clear();
        m_lbl_price.text = string.Empty;
        // Leaves -1 in the id, price and currency until the next SetParam.
        m_id = -1;
        m_price = -1;
        m_num = 1;
        m_currency = -1;
    }
}
