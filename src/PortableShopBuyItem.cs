/*
 * Displays one entry in a portable shop list. Init fills the name and price labels and keeps the
 * goods data, the quality and the owning PortableShop. SetItemIcon later assigns the icon material
 * and applies the stored quality frame. Update spins a loading indicator until the icon has a
 * texture and cycles an optional shine sprite. Buy and IconClick pass this entry back to the
 * PortableShop given to Init, so Init has to run before any of them.
 */
using UnityEngine;

public class PortableShopBuyItem : MonoBehaviour
{
    public int mItemID;
    public int mPrice; //价格
    PortableShop mPortableShop;
    public InterMsg.InterGoods mInterGoods;
    public UILabel mItemName;           //物品名字
    public UILabel mItemPrice;       //物品的价
    public UISprite mTitle;             //物品的标题
    public UITexture mItemIcon;         //物品的图片

    public GameObject mLoading;                 //进度条
    private float mLoadingTime = 0.0f;          //进度条刷新时间

    void Update()
    {

        if (mItemIcon.mainTexture == null)
        {
            // Unscaled time keeps the spin rate the same when game time is slowed or sped up.
            mLoadingTime += Time.unscaledDeltaTime;
            // The spinner turns 8 degrees clockwise per step, at most one step per frame, once
            // 0.01 s of unscaled time has built up. It stays visible until mItemIcon has a
            // texture.
            if (mLoadingTime >= 0.01f)
            {
                if (!mLoading.activeSelf)
                {
                    mLoading.SetActive(true);
                }
                mLoadingTime = 0.0f;
                mLoading.transform.Rotate(new Vector3(0, 0, -8.0f));
            }
        }
        else
        {
            if (mLoading.activeSelf)
            {
                mLoading.SetActive(false);
            }
        }

        if (shining != null && shining.activeSelf)
        {
            shineTime += Time.unscaledDeltaTime;

            if (shineTime >= 0.2f)
            {
                shineTime = 0.0f;

                shineIndex++;

                // Steps the index through 1 to 4 every 0.2 s. It starts at 0, so the first step
                // shows 1, and the step after 4 gives 5, which wraps back to 1. The sprite names
                // run 0001 to 0004.
                if (shineIndex > 4)
                {
                    shineIndex = 1;
                }

                shining.GetComponent<UISprite>().spriteName = "000" + shineIndex;
            }
        }
    }

    /// <summary>
    ///  初始化商城购买面板
    /// </summary>
    /// <param name="itemID">物品的typeid</param>
    /// <param name="itemName">物品的名稱</param>
    /// <param name="price">物品的單價</param>
    /// <param name="interGoods">物品的属性</param>
    /// <param name="portableShop">商城的结构</param>
    public void Init(int itemID, string itemName, int price, int mquality, InterMsg.InterGoods interGoods, PortableShop portableShop)
    {
        mItemID = itemID;

        mItemName.text = itemName;            //label名字

        mInterGoods = interGoods;       //物品的数据
        mPrice = price;  //最终的金额
        mItemPrice.text = price.ToString();   //显示价格

        mPortableShop = portableShop;

        quality = mquality;
    }

    /// <summary>
    /// 设置物品的Icon
    /// </summary>
    public void SetItemIcon(Material mat)
    {
        mItemIcon.material = mat;

        // Uses the quality stored by Init, so Init must be called before this.
        SetQuality(quality);        
    }

    /// <summary>
    /// 设置品质
    /// </summary>
    /// <param name="quality"></param>
    public void SetQuality(int quality)
    {
        itemeffect.gameObject.SetActive(true);

        itemeffect.spriteName = EquipUtil.GetEffectColor(quality);

        // The effect frame stays hidden when the lookup gives no sprite name for this quality.
        if (itemeffect.spriteName.Equals(string.Empty))
        {
            itemeffect.gameObject.SetActive(false);
        }

        // Qualities 1 to 5 keep the frame as set above. Any other value hides it, even if a sprite
        // name was found.
        switch (quality)
        {
            case 1: //白
                break;
            case 2: //绿
                break;
            case 3: //蓝
                break;
            case 4: //紫
                break;
            case 5: //桔
                break;
            default:
                itemeffect.gameObject.SetActive(false);
                break;
        }

    }

    public void Buy()
    {
        mPortableShop.BuyPanel(this);
    }

    public UISprite itemeffect;
    public GameObject shining;
    private float shineTime = 0;
    private int shineIndex;

    public void IconClick()
    {
        // Passes the goods type id and the shine object to the shop, which owns the tip display.
        mPortableShop.ItemTip(mInterGoods.type_id, shining);
    }

    int quality;
}
