/*
 * Draws another player's character: a name and level line, a body texture and a weapon texture
 * taken from item definitions, a job icon and a suit rank icon. It then refreshes every equipment
 * slot under EquipTran. InitStart stores the ghost key mId, which every later lookup in mGhosts
 * and OtherAttribute.GetPlayer uses. The CacheClothID and CacheWeaponID setters own the texture
 * loads. FreshInner feeds them 0 first and then the item's inner ID once its definition arrives.
 */
using UnityEngine;
using System;
using System.Text;
using InterMsg;
using AFEngine;

public class OthersjRolePanel : MonoBehaviour
{
    public UILabel Name;
    public UITexture Cloth;
    public UITexture Weapon;
    public Transform EquipTran;
    public UISprite mJob;
    public UISprite suitMark2;
    const int WeaponID = -200004;
    const int ClothID = -200006;
    private int _cacheClothID = 0;
    private int _cacheWeaponID = 0;
    void Awake()
    {
        
    }
    void OnDestroy()
    {
       
    }
    int mId;
    public void InitStart(int id, string name, int level)
    {
        mId = id;
        // The label shows the second '-'-separated part of the name, so "x-Name" at level 40 gives
        // "Lv.40 Name" plus a trailing line break. A name without '-' leaves the label unchanged.
        var arr = name.Split('-');
        int lv = level;
        if (arr.Length > 1)
        {
            var builder = new System.Text.StringBuilder();
            Name.text = builder.AppendLine("[FFF59F]Lv." + lv + " " + arr[1]).ToString();
        }
        FreshInner(ClothID);
        FreshInner(WeaponID);
        FreshRoleItems();
        UpdateJob();
        UpdateSuit();
    }

    private void UpdateJob()
    {
        if (mJob == null) { return; }
        switch (Global.mInterClient.mMap.mGhosts[mId.ToString()].mGhostJob)
        {
            case 100: mJob.spriteName = "zhanshi"; break;
            case 101: mJob.spriteName = "fashi"; break;
            case 102: mJob.spriteName = "daoshi"; break;
            default: break;
        }
    }

    private void UpdateSuit(object param = null)
    {
        if (suitMark2 == null) { return; }
        suitMark2.gameObject.SetActive(true);
        int type = 0;
        int suitLevel = 0;
        int num = 0;
        // ParseSuit splits mSJSuitMark, but only suitLevel is used. It picks the sprite and also
        // becomes the marker GameObject's name.
        Global.ParseSuit(Global.mInterClient.mMap.mGhosts[mId.ToString()].mSJSuitMark, out type, out suitLevel, out num);
        suitMark2.spriteName = "rank_icon_shen" + suitLevel;
        suitMark2.name = suitLevel.ToString();


    }


    void FreshRoleItems()
    {

        // Every child of EquipTran must carry an Othersjequipitem, or GetComponent returns null
        // and Init throws.
        foreach (Transform t in EquipTran)
        {
            t.GetComponent<Othersjequipitem>().Init(mId);
        }
    }

    /// <summary> 武器 衣服 </summary>
    void FreshInner(int pos)
    {
        // Resetting to 0 first shows the default body and clears the weapon. A slot with no item
        // or no definition keeps that state, and otherwise the callback replaces it with the
        // definition's inner ID.
        int mInnerID = 0;
        if (pos == WeaponID)
        { CacheWeaponID = mInnerID; }
        else if (pos == ClothID)
        { CacheClothID = mInnerID; }

        var ent = OtherAttribute.GetPlayer((uint)mId);
        if (ent == null) { return; }
        if (!ent.mInfoItems.ContainsKey(pos)) { return; }
        var var = ent.mInfoItems[pos] as InterMsg.InterItem;
        if (var != null)
        {
            Global.uiMsgReceive.getInterItemDef(var.mTypeID, (def) =>
            {
                if (def != null) { mInnerID = def.mInnerID; }

                if (pos == WeaponID)
                { CacheWeaponID = mInnerID; }
                else if (pos == ClothID)
                { CacheClothID = mInnerID; }
            });
        }
    }

    private int CacheClothID
    {
        get { return this._cacheClothID; }
        set
        {
            // 0 always passes, so the default body is applied again on every reset; a nonzero ID
            // loads only when it changes.
            if (value == 0 || _cacheClothID != value)
            {
                _cacheClothID = value;
                if (_cacheClothID == 0)
                {
                    // ID 0 means no cloth, so a bundled female or male body texture is chosen from
                    // the ghost's gender.
                    if (Global.mInterClient.mMap.mGhosts[mId.ToString()].mGhostGender == (int)InterMsg.GhostGender.Player_Gender_Female)
                    { Cloth.mainTexture = Global.TextAssetToTexture("CommonTex/nv") as Texture2D; }
                    else { Cloth.mainTexture = Global.TextAssetToTexture("CommonTex/nan") as Texture2D; }
                    Cloth.MakePixelPerfect();
                }
                else
                {
                    Cloth.mainTexture = null;
                    // The texture stays empty until LoadDone fills it from data/in/<id>.png.
                    Global.netload.LoadData("data/in/" + this._cacheClothID + ".png", new LoadCallback(LoadDone), Cloth, false, false);
                }
            }
        }
    }
    private int CacheWeaponID
    {
        get { return this._cacheWeaponID; }
        set
        {
            if (value == 0 || _cacheWeaponID != value)
            {
                _cacheWeaponID = value;
                Weapon.mainTexture = null;
                if (_cacheWeaponID != 0)
                {
                    Global.netload.LoadData("data/in/" + this._cacheWeaponID + ".png", new LoadCallback(LoadDone), Weapon, false, false);
                }
            }
        }
    }

    /// <summary>
    /// Same as the slot icon loader, but it also resizes the widget to the loaded texture's pixel
    /// size.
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
            t.MakePixelPerfect();
        }
    }

}
