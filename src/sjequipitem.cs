/*
 * Drives one equipment slot cell whose GameObject name holds the slot position. Init parses that
 * name, and Fresh reads the item at that position from SQCtrl to show the icon, quality frame,
 * bound marker, pray, upgrade and spirit levels, stack count and a power-comparison marker. Update
 * spins a loading marker while an item is present but its icon texture is not yet set. Clicking
 * opens ItemTipPanel with buttons chosen by where the item sits. DragStart and DragEnd turn a
 * horizontal swipe into PageUp or PageDown messages.
 */
using System.Collections.Generic;
using UnityEngine;

public class sjequipitem : MonoBehaviour
{

    public GameObject Bound;
    public UITexture Icon;
    public Transform Loading;
    public UISprite PowerTip;
    public UILabel Name;
    public UILabel Pray;
    public UISprite Qua;
    public UILabel UpGrade;
    public UILabel ZhuLing;
    public UILabel Num;

    /// <summary>
    /// Slot position parsed from the GameObject name; the negative values listed in SetName are
    /// worn-equipment slots.
    /// </summary>
    private int mPos;
    private float DragX;
    InterMsg.InterItem It;
    /// <summary>
    /// Icon id currently loaded into Icon, so refreshing the same item does not reload the icon. It
    /// is reset to 0 when the slot empties.
    /// </summary>
    private int cacheID;
    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = onClick;
    }
    void Start()
    {
        // SetName reads mPos, so the slot label is correct only if Init parsed the name before
        // Start. Otherwise mPos is 0 and the label is empty.
        SetName();
    }
    void Update()
    {
        if(It != null && Icon.mainTexture == null)
        {
            GameObjectExpand.AFShow(Loading.gameObject);
            // Rotates the marker 5 degrees per frame around Z while the icon is loading.
            Loading.Rotate(new Vector3(0, 0, -5), Space.Self);
        }
        else
        {
            GameObjectExpand.AFHide(Loading.gameObject);
        }
    }
    public void Init()
    {

        // A name that is not an integer logs an error and leaves the cell unrefreshed.
        if (int.TryParse(this.name, out mPos))
        {
            Fresh();
        }
        else
        {
            Debug.LogFormat("<color=red>位置 {0} 错误</color>", this.name);
        }
    }
    /// <summary>
    /// 更新物品信息
    /// </summary>
    void Fresh()
    {
        It = SQCtrl.Instance.getInterItem(mPos);
        // 3 matches none of the marker cases below, so empty slots and non-equipment items hide
        // PowerTip.
        int PowerCompared = 3;
        if (It != null)
        {
                GameObjectExpand.AFHide(Name.gameObject);
                // The definition arrives in a callback. A missing definition clears the icon and
                // resets the frame to eq0.
                Global.uiMsgReceive.getInterItemDef(It.mTypeID, delegate(InterMsg.InterItemDef def)
                {
                    if (def == null)
                    {
                        Icon.mainTexture = null;
                        Qua.spriteName = "eq0";
                        return;
                    }
                    else
                    {
                        // Clearing mainTexture before the load makes Update show the spinner until
                        // LoadDone sets the new texture.
                        if (cacheID != def.mIconID)
                        {
                            cacheID = def.mIconID;
                            Icon.mainTexture = null;
                            string strIconPath = "data/i/" + ToolsID2String.tran(cacheID) + ".png";
                            Global.netload.LoadData(strIconPath, LoadDone, this.Icon);
                        }
                        Qua.spriteName = "eq" + def.mQuality;
                        return;
                    }
                });
            if (InterMsg.InterItemDef.IsEquipment(It.mTypeID))
            {
                PowerCompared = ItemUtil.CheckItemPower(It, true);
            }

            // Bit 0 of mItemFlags controls the bound marker.
            if ((It.mItemFlags & 1) != 0)
            {
                GameObjectExpand.AFShow(Bound);
            }
            else
            {
                GameObjectExpand.AFHide(Bound);
            }
            Pray.text = It.mPrayLevel > 0 ? It.mPrayLevel.ToString() : string.Empty;
            // Each level label shows only when its value is positive; for example, an upgrade
            // count of 3 shows "+3" and 0 shows nothing.
            UpGrade.text = It.mUpgradeCount > 0 ? "+" + It.mUpgradeCount : string.Empty;
            ZhuLing.text = It.mSpiritLevel > 0 ? It.mSpiritLevel.ToString() : string.Empty;

            if (Num)
            {
                // The stack count shows only when it is above 1; a stack of 5 shows "5" and a
                // single item shows nothing.
                Num.text = It.mZipNum > 1 ? It.mZipNum.ToString() : string.Empty;
            }
        }
        else
        {
            GameObjectExpand.AFHide(Bound);
            cacheID = 0;
            GameObjectExpand.AFShow(Name.gameObject);
            Icon.mainTexture = null;
            Qua.spriteName = "eq0";
            Pray.text = string.Empty;
            UpGrade.text = string.Empty;
            ZhuLing.text = string.Empty;

            if (Num)
            {
                Num.text = string.Empty;
            }
        }
        if (PowerTip)
        {
            // A result of 0 shows better_2 and 1 shows better_1; any other result from
            // ItemUtil.CheckItemPower hides the marker.
            switch (PowerCompared)
            {
                case 0:
                    GameObjectExpand.AFShow(PowerTip.gameObject);
                    PowerTip.spriteName = "better_2";
                    break;
                case 1:
                    GameObjectExpand.AFShow(PowerTip.gameObject);
                    PowerTip.spriteName = "better_1";
                    break;
                default:
                    GameObjectExpand.AFHide(PowerTip.gameObject);
                    break;
            }
        }
    }


    /// <summary>
    /// param is the UITexture passed to LoadData. If the bytes or the target are null, the icon
    /// stays unset and the spinner keeps turning.
    /// </summary>
    private void LoadDone(object retValue, object param)
    {
        if (retValue != null && param != null)
        {
            byte[] bytes = (byte[])retValue;
            UITexture TargetTex = (UITexture)param;

            Texture2D texture = Global.byte2texture(bytes);
            TargetTex.mainTexture = texture;
        }
    }


    /// <summary>
    /// 设置部位名字
    /// </summary>
    private void SetName()
    {
        // Rings and bracelets each have two slot positions that share one label; any other
        // position gets an empty label.
        switch (mPos)
        {
            case -200004:
                Name.text = "武  器";
                break;
            case -200006:
                Name.text = "衣  服";
                break;
            case -200008:
                Name.text = "头  盔";
                break;
            case -200011:
            case -200010:
                Name.text = "戒  指";
                break;
            case -200013:
            case -200012:
                Name.text = "手  镯";
                break;
            case -200014:
                Name.text = "项  链";
                break;
            case -200018:
                Name.text = "腰  带";
                break;
            case -200020:
                Name.text = "鞋  子";
                break;
            default:
                Name.text = string.Empty;
                break;
        }
    }
    /// <summary>
    /// 点击装备
    /// </summary>
    /// <param name="obj"></param>
    void onClick(GameObject obj)
    {
        if (It != null)
        {
            Dictionary<string, ItemTipButtonMsg.ClickCallBack> m_btns = new Dictionary<string, ItemTipButtonMsg.ClickCallBack>();
            // A negative position means the item is worn, so its only button is
            // ResurrectionButton, bound to UndressItem. Equipment in the bag gets EquipButton,
            // other non-rune items get UseButton, and runes get no button. EquipButton and
            // UseButton both call DressItem.
            if (It.mPosition < 0)
            {
                m_btns.Add("ResurrectionButton", UndressItem);
            }
            else
            {
                if (SQCtrl.Instance.inBag(It.mPosition) && InterMsg.InterItemDef.IsEquipment(It.mTypeID))
                {
                    m_btns.Add("EquipButton", DressItem);
                }
                else if (!InterMsg.InterItemDef.IsRune(It.mTypeID)) //不是魂石
                {
                    m_btns.Add("UseButton", DressItem);
                }
            }

            ItemTipPanel.Instance.InitButton(m_btns);
            ItemTipPanel.Instance.Init(It, It.mTypeID, string.Empty, false, true,-1,false);
        }
    }

    /// <summary>
    /// 装备物品
    /// </summary>
    private void DressItem()
    {
        if (It != null)
        {
            // Uses the item's whole stack count at its position.
            SQCtrl.Instance.Slave_BagUse(It.mPosition, It.mZipNum);
        }
    }

    private void UndressItem()
    {
        if (It != null)
        {
            SQCtrl.Instance.Slave_Undress_Item(It.mPosition);
        }
    }

    /// <summary>
    /// 注灵
    /// </summary>
    private void Refine()
    {
        // Passes the current item to ForgeUIPanel's spirit entry; nothing happens on an empty
        // slot.
        if (It != null)
        {
            ForgeUIPanel.Cus_Spirit(It);
        }
    }

    /// <summary>
    /// 强化
    /// </summary>
    private void Itensify()
    {
        if (It != null)
        {
            ForgeUIPanel.Cus_Strengthen(It);
        }
    }

    /// <summary>
    /// 祝福
    /// </summary>
    private void ForgePray()
    {
        if (It != null)
        {
            ForgeUIPanel.Cus_Pray(It);
        }
    }

    public void DragStart()
    {
        // The start x comes from the mouse when there are no touches, from the only touch when
        // there is one, or from the first touch in the Began phase when there are several.
        if (Input.touchCount == 0)
        {
            DragX = Input.mousePosition.x;
        }
        else if (Input.touchCount == 1)
        {
            DragX = Input.GetTouch(0).position.x;
        }
        else
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    DragX = Input.GetTouch(i).position.x;
                    break;
                }
            }
        }
    }

    public void DragEnd()
    {
        float tempX = 0f;
        if (Input.touchCount == 0)
        {
            tempX = Input.mousePosition.x;
        }
        else if (Input.touchCount == 1)
        {
            tempX = Input.GetTouch(0).position.x;
        }
        else
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Ended)
                {
                    tempX = Input.GetTouch(i).position.x;
                    break;
                }
            }
        }

        // Rightward movement sends PageUp and leftward movement sends PageDown; for example, 100
        // to 180 pages up, and equal positions send nothing.
        if (tempX > DragX)
        {
            AFEngine.MsgDispatch.SendMsg("PageUp", null, true);
        }
        else if (tempX < DragX)
        {
            AFEngine.MsgDispatch.SendMsg("PageDown", null, true);
        }
    }
}
