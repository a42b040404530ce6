using System.Collections.Generic;
using UnityEngine;
using InterMsg;

/// <summary>
/// The portable shop: the goods of the shop NPC (Global.mInterClient.mVcoinShopNpc, filled by message
/// 13329), one PortableShopBuyItem cell each, made from itemPrefab under itemGrid when the shop is
/// shown and on each 13329. A cell's icon shows the item's tip; its buy button opens the quantity
/// picker and buys the count chosen.
/// </summary>
public class PortableShop : MonoBehaviour
{
    public SelectNumberPanel selectNumberPrefab;
    public GameObject tip;
    public UILabel tipName;
    public UILabel tipDesp;
    public PortableShopBuyItem itemPrefab;
    public UIGrid itemGrid;
    public Shader iconShader;
    private GameObject mShining;
    private List<PortableShopBuyItem> mItems;

    void OnEnable()
    {
        AFEngine.MsgDispatch.AddListener(13329, OnGoods);
        OnGoods(null);
    }

    void OnDisable()
    {
        AFEngine.MsgDispatch.RemoveListener(13329, OnGoods);
    }

    private void OnGoods(object param)
    {
        UIUtils.SetUIItemList(itemGrid.transform, itemPrefab, Global.mInterClient.mVcoinShopNpc.mNpcGoods, ref mItems, SetGoods, null, true);
    }

    /// <summary>
    /// A cell shows its good with the good's definition, and its icon once loaded.
    /// </summary>
    private void SetGoods(InterGoods goods, PortableShopBuyItem cell, int index)
    {
        EquipUtil.GetDesp(goods.type_id, delegate (InterItemDef def, object param)
        {
            cell.Init(def.mTypeID, def.mName, goods.price, def.mQuality, goods, this);
            Global.netload.LoadData("data/i/" + ToolsID2String.tran(def.mIconID) + ".png", IconLoaded, cell);
        });
    }

    private void IconLoaded(object retValue, object param)
    {
        Texture2D tex = Global.byte2texture((byte[])retValue);
        if (tex == null)
        {
            return;
        }
        Material mat = new Material(iconShader);
        mat.mainTexture = tex;
        ((PortableShopBuyItem)param).SetItemIcon(mat);
    }

    /// <summary>
    /// Shows the tip of item typeID and lights the cell's shining, putting out the one lit before.
    /// </summary>
    public void ItemTip(int typeID, GameObject shining)
    {
        if (mShining != null && mShining != shining)
        {
            mShining.SetActive(false);
        }
        mShining = shining;
        if (shining != null)
        {
            shining.SetActive(true);
        }
        EquipUtil.GetDesp(typeID, ShowTip);
    }

    private void ShowTip(InterItemDef def, object param)
    {
        tipName.text = EquipUtil.GetEffectColorCode(def.mQuality) + def.mName + "[-]";
        tipDesp.text = def.mDesp;
        tip.SetActive(true);
    }

    /// <summary>
    /// Opens the quantity picker for a cell (1 to 99, priced at the cell's price) and buys the count
    /// chosen from the shop NPC.
    /// </summary>
    public void BuyPanel(PortableShopBuyItem item)
    {
        InterGoods goods = item.mInterGoods;
        SelectNumberPanel.Create(selectNumberPrefab, "购买", "请选择购买数量", 99, 1, item.itemeffect.spriteName, item.mItemName.text, transform,
            delegate(int count)
            {
                Global.mInterClient.NpcShopBuy(Global.mInterClient.mVcoinShopNpcID, goods.pos, goods.good_id, count);
            },
            item.mItemIcon, true, PriceType(goods.price_type), item.mPrice);
    }

    /// <summary>
    /// The picker's price type (0 gold, 1 ingots, 2 bound ingots, 3 bound gold) of a money type.
    /// </summary>
    private static int PriceType(int moneyType)
    {
        switch (moneyType)
        {
            case (int)EnumMoneyType.VCOIN35U29:
                return 1;
            case (int)EnumMoneyType.VCOIN35U29_BIND:
                return 2;
            case (int)EnumMoneyType.GAMEMONEY_GOLD38U8_BIND:
                return 3;
        }
        return 0;
    }
}
