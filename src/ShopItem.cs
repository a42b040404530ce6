using UnityEngine;

/// <summary>
/// One offer of the events panel's secret shop: the item, its price, how many are left, and a buy
/// button that is off once the offer is bought (buy state 1) or sold out.
/// </summary>
public class ShopItem : MonoBehaviour
{
    public UILabel title;
    public UILabel leftCount;
    public UILabel price;
    public UISprite btnSp;
    public GameObject rewardPre;
    private int mShopId;

    public void SetData(string name, int left, int itemId, int count, int bind, int cost, int moneyType, int shopId, int buyState)
    {
        mShopId = shopId;
        title.text = name;
        leftCount.text = "剩余：" + left;
        price.text = cost.ToString();
        rewardPre.GetComponent<RewardItem>().AutoSetData(itemId, count.ToString(), bind == 1);
        bool canBuy = buyState != 1 && left > 0;
        btnSp.spriteName = canBuy ? "button_1" : "button_3";
        btnSp.GetComponent<BoxCollider>().enabled = canBuy;
    }

    public void BtnOnClick()
    {
        Global.OpenCloseSound();
        WonderfulAct.Msg_C_S_Buy_Secret_Item msg = new WonderfulAct.Msg_C_S_Buy_Secret_Item();
        msg.nShopId = mShopId;
        Global.SendLuaMsg<WonderfulAct.Msg_C_S_Buy_Secret_Item>("WonderfulAct", WonderfulActLuaMsgID.LuaMsgID_Req_Buy_Secret_Item, msg);
    }
}
