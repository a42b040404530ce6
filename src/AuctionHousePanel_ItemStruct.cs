using System;
using UnityEngine;
using InterMsg;

/// <summary>
/// One row of the auction house's buy list: the listing's name in its quality colour, count,
/// price and item icon, and the mark shown while it is selected. A click on the row passes its
/// listing and GameObject to CallBack, once the item's definition is known.
/// </summary>
public class AuctionHousePanel_ItemStruct : MonoBehaviour
{
    public GameObject SelectMark;
    public UILabel NameLabel;
    public UILabel CountLabel;
    public UILabel PriceLabel;
    public EquipSpr equipspr;
    /// <summary>
    /// Index of the listing shown, the key the buy page keeps it under.
    /// </summary>
    public int Curindex;
    public InterItemDef itemdef;
    public Action<MarketMsg.sMarketInfo, GameObject> CallBack;
    private MarketMsg.sMarketInfo mData;
    private InterItem mItem;

    /// <summary>
    /// Empties the row until Init gives it a listing, and lets a click reach CallBack.
    /// </summary>
    public void WaitInit()
    {
        mData = null;
        itemdef = null;
        NameLabel.text = string.Empty;
        CountLabel.text = string.Empty;
        PriceLabel.text = string.Empty;
        UIEventListener.Get(gameObject).onClick = OnRowClick;
    }

    /// <summary>
    /// Hides the icon until the row's item is known.
    /// </summary>
    public void EquipSprInit()
    {
        equipspr.gameObject.SetActive(false);
    }

    public void Init(MarketMsg.sMarketInfo data, int index)
    {
        mData = data;
        Curindex = index;
        itemdef = null;
        NameLabel.text = data.strItemName;
        CountLabel.text = data.nCount.ToString();
        PriceLabel.text = data.nPrice.ToString();
        mItem = new InterItem();
        mItem.mTypeID = data.nItemID;
        mItem.mZipNum = data.nCount;
        EquipUtil.GetDesp(data.nItemID, SetDesp, data);
    }

    private void SetDesp(InterItemDef def, object param)
    {
        // The row may show another listing by the time the definition comes.
        if (param != mData)
        {
            return;
        }
        itemdef = def;
        NameLabel.text = Global.GetNameColor(def.mQuality) + mData.strItemName;
        equipspr.gameObject.SetActive(true);
        equipspr.EquipSprInit(mItem, false, true);
    }

    private void OnRowClick(GameObject go)
    {
        if (mData == null || itemdef == null || CallBack == null)
        {
            return;
        }
        CallBack(mData, gameObject);
    }
}
