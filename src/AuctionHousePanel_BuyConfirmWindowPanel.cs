/*
 * Confirm dialog with one item preview and a quality-coloured name; its buttons report true or
 * false to ClickButton and then hide the dialog.
 */
using UnityEngine;

public class AuctionHousePanel_BuyConfirmWindowPanel : MonoBehaviour
{
    public Transform EquipSprPartent;
    public GameObject EquipSprPrefab;
    public UILabel mTipsLabel;
    public UILabel mEnterTitleLabel;
    public UILabel mCloseTitleLabel;
    public OKorCancle ClickButton;
    private EquipSpr equipspr;
    #region 钱
    public UILabel PriceLabel;
    public UILabel PriceLabel1;
    #endregion
    private bool ISinit = false;
    /// <summary>
    /// The preview object is created on the first call only, so Size takes effect just once and
    /// later values are ignored.
    /// </summary>
    private void init(float Size)
    {
        if (ISinit)
        {
            return;
        }
        ISinit = true;
        GameObject clone = GameObject.Instantiate(EquipSprPrefab) as GameObject;
        clone.transform.SetParent(EquipSprPartent);
        clone.transform.localPosition = Vector3.zero;
        clone.transform.localScale = Vector3.one * Size;
        clone.SetActive(true);
        equipspr = clone.GetComponent<EquipSpr>();

    }

    /// <summary>
    /// 一次只显示一个物品
    /// </summary>
    /// <param name="it"></param>
    public void InitEquipspr(InterMsg.InterItem it, float Size = 1)
    {
        // A null item changes nothing, not even the preview.
        if (it == null)
        {
            return;
        }
        init(Size);
        // Locks the shared item-description table; an unknown type id is logged and returns early,
        // leaving the previous label and preview in place.
        lock (Global.mInterClient.mItemDesp2)
        {
            if (!Global.mInterClient.mItemDesp2.ContainsKey(it.mTypeID))
            {
                Debug.LogError("\tid not contains:" + it.mTypeID);
                return;
            }
            mTipsLabel.text = Global.GetNameColor(Global.mInterClient.mItemDesp2[it.mTypeID].mQuality) + Global.mInterClient.mItemDesp2[it.mTypeID].mName;
        }
        equipspr.EquipSprInit(it, false, true);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The callback runs before the dialog is hidden, so it can react while the dialog is still
    /// active.
    /// </summary>
    public void Btn_SureClick()
    {
        Global.OpenCloseSound();
        if (ClickButton != null)
        {
            ClickButton(true);
        }
        this.gameObject.SetActive(false);
    }
    public void Btn_CancelClick()
    {
        Global.OpenCloseSound();
        if (ClickButton != null)
        {
            ClickButton(false);
        }
        this.gameObject.SetActive(false);
    }
    public delegate void OKorCancle(bool result);
}
