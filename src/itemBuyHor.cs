/*
 * Fills and runs one row of the limit-time shop: WonderfulActivity calls SetData with an item's
 * price, currency and purchases left, and the player's click is checked against the matching
 * balance before a buy request is sent with the row's position.
 */
using UnityEngine;
using AFEngine;

public class itemBuyHor : MonoBehaviour {

    public UISprite hongxian;
    public UILabel title;
    public GameObject rewardPre;
    public UILabel yuanbaoCount;
    public UILabel yuanbaoCount1;
    public UILabel buyCount;
    public UISprite btnSp;
    //图标大，售价
    public UISprite moneySp;
    public UISprite moneySp1;
    public GameObject btnEffect;

    /// <summary>
    /// Shop position from the server; it is the only field sent in the buy request.
    /// </summary>
    int mPos;
    int mId;
    /// <summary>
    /// Sale price and currency of this row; BtnOnClick compares them with the player's balance.
    /// </summary>
    int money;
    int moneyTypeId;

    /// <summary>
    /// moneyCount is the sale price and nOriginalPrice the struck price; buyNum 0 disables the
    /// button.
    /// </summary>
    public void SetData(string str, int id, int num, int bind, int moneyType, int moneyCount,int nOriginalPrice,int buyNum, int pos)
    {
        mId = id;
        // The title is filled in later by SetDesp; mId is set first because that callback reads
        // it.
        EquipUtil.GetDesp(id, SetDesp);

        //可购买次数
        if(buyNum == 0)
        {
            // With no purchases left the collider is turned off, so the button gets no clicks, and
            // the count is grayed.
            btnSp.GetComponent<BoxCollider>().enabled = false;
            btnSp.spriteName = "button_3";
            buyCount.text = "可购买次数：[7d7d7d]" + buyNum;
        }
        else
        {
            btnSp.GetComponent<BoxCollider>().enabled = true;
            btnSp.spriteName = "button_1";
            buyCount.text = "可购买次数：" + buyNum;
        }
        



        mPos = pos;
        // The bind value counts as bound only when it is exactly 1.
        rewardPre.GetComponent<RewardItem>().AutoSetData(id, num.ToString(), bind == 1);
        //0金币、1银币、7绑定金币、8元宝、9绑定元宝
        switch (moneyType)
        {
            // Both price icons get the same currency sprite; GAMEMONEY_SILVER38U7 and unknown
            // types get an empty sprite name.
            case (int)InterMsg.EnumMoneyType.GAMEMONEY_GOLD38U8:
                moneySp.spriteName = moneySp1.spriteName = "jinbi";
                break;
            case (int)InterMsg.EnumMoneyType.GAMEMONEY_SILVER38U7:
                moneySp.spriteName = moneySp1.spriteName = "";
                break;
            case (int)InterMsg.EnumMoneyType.GAMEMONEY_GOLD38U8_BIND:
                moneySp.spriteName = moneySp1.spriteName = "bangjin";
                break;
            case (int)InterMsg.EnumMoneyType.VCOIN35U29:
                moneySp.spriteName = moneySp1.spriteName = "yuanbao";
                break;
            case (int)InterMsg.EnumMoneyType.VCOIN35U29_BIND:
                moneySp.spriteName = moneySp1.spriteName = "bangyuan";
                break;
            default:
                moneySp.spriteName = moneySp1.spriteName = "";
                break;
        }
        yuanbaoCount.text = nOriginalPrice.ToString();
        yuanbaoCount1.text = moneyCount.ToString();
        money = moneyCount;
        moneyTypeId = moneyType;
        // The line sprite is sized 12 wider than the original-price label text.
        hongxian.width = yuanbaoCount.width + 12;

        

    }

    private void SetDesp(InterMsg.InterItemDef interItemDef, object param)
    {
        // The name is colored by the item's mQuality, read from mItemDesp2 with the id stored in
        // SetData.
        title.text = EquipUtil.GetEffectColorCode(Global.mInterClient.mItemDesp2[mId].mQuality) + interItemDef.mName + "[-]";
    }

    public void BtnOnClick()
    {
        Global.OpenCloseSound();
        // Each currency is checked against its own balance; GAMEMONEY_SILVER38U7 and unknown types
        // skip the check.
        switch (moneyTypeId)
        {
            case (int)InterMsg.EnumMoneyType.GAMEMONEY_GOLD38U8:
                //金币
                if (Global.mInterClient.mMainCharacter.mGameMoney < money)
                {
                    Global.Alert("您的金币不足");
                    return;
                }
                break;
            case (int)InterMsg.EnumMoneyType.GAMEMONEY_GOLD38U8_BIND:
                //绑定金币
                if (Global.mInterClient.mMainCharacter.mGameMoneyBind < money)
                {
                    Global.Alert("您的绑定金币不足");
                    return;
                }
                break;
            case (int)InterMsg.EnumMoneyType.VCOIN35U29:
                //元宝
                if (Global.mInterClient.mMainCharacter.mVCoin < money)
                {
                    if (!Global.HasRecharge())
                    {
                        return;
                    };
                    //充值
                    ConfirmWindowParam cp = new ConfirmWindowParam();
                    cp.clickbutton = onConfirm;
                    cp.text = "很抱歉，您的元宝不足";
                    cp.enterTitle = "充值";
                    cp.needSelelctTipControl = false;
                    MsgDispatch.SendMsg(eMsgType.MSG_CONFIRMWINDOW_SHOW, cp);

                    return;
                }
                break;
            case (int)InterMsg.EnumMoneyType.VCOIN35U29_BIND:
                //绑定元宝
                if (Global.mInterClient.mMainCharacter.mVCoinBind < money)
                {
                    Global.Alert("您的绑定元宝不足");
                    return;
                }
                break;

        }

        // Balance is enough or not checked: send the buy with this row's shop position.
        WonderfulAct.Msg_C_S_Buy_Limit_Item msg = new WonderfulAct.Msg_C_S_Buy_Limit_Item();
        msg.nPos = mPos;
        Global.SendLuaMsg<WonderfulAct.Msg_C_S_Buy_Limit_Item>("WonderfulAct", WonderfulActLuaMsgID.LuaMSgID_Req_Buy_Limit_Item, msg);

    }

    /// <summary>
    /// Opens the recharge page in the menu window when the player confirms the yuanbao prompt.
    /// </summary>
    private void onConfirm(bool onSure)
    {
        if (onSure)
        {
            UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("开服活动", null, "充值"));
        }
    } 
	
}
