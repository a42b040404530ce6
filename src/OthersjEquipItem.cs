/*
 * Shows one equipment slot of another player, where the GameObject's name is the numeric slot
 * position, such as -200004. Start writes the slot caption and blanks the decorations. Init(id)
 * then looks up the player's item at that position, and Fresh draws it. The item definition and
 * the icon both arrive through callbacks, so Update spins the Loading marker while an item is set
 * but its icon texture is still missing. Clicking an occupied slot opens ItemTipPanel for that
 * item.
 */
using UnityEngine;
using InterMsg;
using AFEngine;

public class Othersjequipitem : MonoBehaviour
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

    private int mPos;
    private float DragX;
    private InterItem It;


    void Awake()
    {
        UIEventListener.Get(base.gameObject).onClick = onClick;
    }

    void Start()
    {
        SetName();
        InitItemData();
    }

    void Update()
    {
        if (It != null && Icon.mainTexture == null)
        {
            Loading.gameObject.AFShow();
            // Turns 5 degrees per frame around Z. It is hidden once the texture is set or the slot
            // is empty.
            Loading.Rotate(new Vector3(0, 0, -5), Space.Self);
        }
        else
        {
            Loading.gameObject.AFHide();
        }
    }

    public void Init(int id)
    {
        // TryParse guards the name here, but SetName uses int.Parse, so a non-numeric name already
        // throws in Start.
        if (int.TryParse(this.name, out mPos))
        {
            var ent = OtherAttribute.GetPlayer((uint)id);
            // An unknown player leaves the slot's current display untouched.
            if (ent == null) { return; }
            // With no item in this slot, It is cleared and the slot refreshes as empty.
            if (!ent.mInfoItems.ContainsKey(mPos)) { It = null; Fresh(); return; }
            It = ent.mInfoItems[mPos] as InterItem;
            Fresh();
        }
        else { Debug.LogFormat("<color=red>位置 {0} 错误</color>", name); }
    }
    /// <summary>
    /// Icon ID last requested. Fresh skips a reload when the next item uses the same icon, and the
    /// ID is reset to 0 when the slot empties.
    /// </summary>
    int cacheID = 0;

    private void Fresh()
    {
        int power = 3;
        if (It != null)
        {
            Name.gameObject.AFHide();
            // The definition comes back in a callback. A null definition clears the icon and falls
            // back to quality sprite eq0. Otherwise the icon is cleared before loading, so Update
            // shows the spinner until LoadDone sets the texture.
            Global.uiMsgReceive.getInterItemDef(It.mTypeID, (def) =>
            {
                if (def == null)
                {
                    Icon.mainTexture = null;
                    Qua.spriteName = "eq0";
                    return;
                }
                if (cacheID != def.mIconID)
                {
                    cacheID = def.mIconID;
                    Icon.mainTexture = null;
                    string resPath = "data/i/" + ToolsID2String.tran(cacheID) + ".png";
                    Global.netload.LoadData(resPath, new LoadCallback(LoadDone), Icon, false, false);
                }
                Qua.spriteName = "eq" + def.mQuality;
            });

            // Bit 0 of mItemFlags shows or hides the Bound marker.
            if ((1 & It.mItemFlags) != 0) { Bound.AFShow(); }
            else { Bound.AFHide(); }

            // Each counter shows only when positive (the stack count only above 1), so zeros never
            // appear on the slot.
            Pray.text = It.mPrayLevel > 0 ? It.mPrayLevel.ToString() : string.Empty;
            UpGrade.text = It.mUpgradeCount > 0 ? "+" + It.mUpgradeCount : string.Empty;
            ZhuLing.text = It.mSpiritLevel > 0 ? It.mSpiritLevel.ToString() : string.Empty;
            if (Num) { Num.text = It.mZipNum > 1 ? It.mZipNum.ToString() : string.Empty; }

        }

        else
        {
            // For an empty slot the caption shows again, and cacheID is reset so the next item's
            // icon always loads.
            Bound.AFHide();
            cacheID = 0;
            Name.gameObject.AFShow();
            Icon.mainTexture = null;
            Qua.spriteName = "eq0";
            Pray.text = string.Empty;
            UpGrade.text = string.Empty;
            ZhuLing.text = string.Empty;
            if (Num) { Num.text = string.Empty; }

        }
        if (PowerTip)
        {
            // Cases 0 and 1 show the better_2 or better_1 marker; any other value hides it.
            switch (power)
            {
                case 0: 
                    PowerTip.gameObject.AFShow(); 
                    PowerTip.spriteName = "better_2"; 
                    break;
                case 1: 
                    PowerTip.gameObject.AFShow(); 
                    PowerTip.spriteName = "better_1"; 
                    break;
                default: PowerTip.gameObject.AFHide(); break;
            }
        }
    }

    /// <summary>
    /// Param is the UITexture that was passed to LoadData; the downloaded bytes become its texture.
    /// A null result leaves the texture empty, so the spinner keeps turning.
    /// </summary>
    private void LoadDone(object retValue, object param)
    {
        if (retValue != null && param != null)
        {
            byte[] bytes;
            UITexture t;
            bytes = (byte[])retValue;
            t = (UITexture)param;
            Texture2D tex = Global.byte2texture(bytes);
            t.mainTexture = tex;
        }
    }

    /// <summary>
    /// Maps the slot position in the object's name to a caption. Both positions -200010 and -200011
    /// share one caption, as do -200012 and -200013; other positions get an empty caption.
    /// </summary>
    private void SetName()
    {
        switch (int.Parse(name))
        {
            case -200004: Name.text = "武  器"; break;
            case -200006: Name.text = "衣  服"; break;
            case -200008: Name.text = "头  盔"; break;
            case -200011:
            case -200010: Name.text = "戒  指"; break;
            case -200013:
            case -200012: Name.text = "手  镯"; break;
            case -200014: Name.text = "项  链"; break;
            case -200018: Name.text = "腰  带"; break;
            case -200020: Name.text = "鞋  子"; break;
            default: Name.text = string.Empty; break;
        }
    }


    /// <summary>
    /// 第一次初始化 装备为空的格子
    /// </summary>
    private void InitItemData()
    {
        Bound.AFHide();
        Pray.text = string.Empty;
        Qua.spriteName = string.Empty;
        UpGrade.text = string.Empty;
        ZhuLing.text = string.Empty;
    }

    private void onClick(GameObject obj)
    {
        // Clicks on empty slots do nothing.
        if (It != null)
        {
            ItemTipPanel.Instance.Init(It, It.mTypeID, string.Empty, false, true, -1, false);
        }
    }
}
