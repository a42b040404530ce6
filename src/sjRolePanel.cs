/*
 * Shows the main character's portrait panel: a name and level line, clothing and weapon images,
 * the equipment slot items, a job icon and a suit rank icon. Start fills everything once.
 * Afterwards the panel reacts to two dispatched messages. Item-change notices refresh the matching
 * slot and, for the weapon or clothing position, reload its image. Suit notices rerun UpdateSuit.
 * Images load through Global.netload into LoadDone, which gets the target UITexture as its
 * parameter, so one callback serves both textures.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AFEngine;
using UnityEngine;

public class sjRolePanel : MonoBehaviour
{
    public UILabel Name;
    public UITexture Cloth;
    public UITexture Weapon;
    public Transform EquipTran;
    public UISprite mJob;
    public UISprite suitMark2;
    //神兵
    const int WeaponID = -200004;
    const int ClothID = -200006;

    int _cacheClothID;
    /// <summary>
    /// Setting this reloads the clothing image only when the id changes, except that 0 always
    /// reapplies. A 0 shows a default body texture chosen by the player's gender. Any other id
    /// clears the old texture and loads "data/in/&lt;id&gt;.png" through LoadDone.
    /// </summary>
    int CacheClothID
    {
        get { return _cacheClothID; }
        set
        {
            if (value == 0 || _cacheClothID != value)
            {
                _cacheClothID = value;
                if (_cacheClothID == 0)
                {
                    if (SQCtrl.Instance.nGender == 201)
                    {
                        Cloth.mainTexture = Global.TextAssetToTexture("CommonTex/nv") as Texture2D;
                    }
                    else
                    {
                        Cloth.mainTexture = Global.TextAssetToTexture("CommonTex/nan") as Texture2D;
                    }
                    Cloth.MakePixelPerfect();
                }
                else
                {
                    Cloth.mainTexture = null;
                    Global.netload.LoadData("data/in/" + _cacheClothID + ".png", LoadDone, Cloth);
                }
            }
        }
    }
    int _cacheWeaponID;
    /// <summary>
    /// Works like CacheClothID, but a 0 id just leaves the weapon texture empty instead of loading
    /// a default.
    /// </summary>
    int CacheWeaponID
    {
        get { return _cacheWeaponID; }
        set
        {
            if (value == 0 || _cacheWeaponID != value)
            {
                _cacheWeaponID = value;
                Weapon.mainTexture = null;
                if (_cacheWeaponID != 0)
                {
                    Global.netload.LoadData("data/in/" + _cacheWeaponID + ".png", LoadDone, Weapon);
                }
            }
        }
    }

    void Awake()
    {
        // These listeners are removed in OnDestroy with the same ids and handlers.
        MsgDispatch.AddListener(16134, cNotifyItemChange);
        MsgDispatch.AddListener(16421, UpdateSuit);
    }

    void OnDestroy()
    {
        MsgDispatch.RemoveListener(16134, cNotifyItemChange);
        MsgDispatch.RemoveListener(16421, UpdateSuit);
    }

    void Start()
    {
        // The display name is taken from the part after the first '-'; if the name has no '-', the
        // label keeps its existing text.
        string[] _arr = SQCtrl.Instance.mName.Split('-');
        int _lv = SQCtrl.Instance.nLevel;

        if (_arr.Length > 1)
        {
            StringBuilder sb = new StringBuilder();
            Name.text = sb.AppendLine("[FFF59F]Lv." + _lv + " " + _arr[1]).ToString();
        }
        // 衣服
        FreshInner(ClothID);
        // Both big images are resolved before the slot items are built, with the same path used
        // later for item-change notices.
        FreshInner(WeaponID);
        FreshRoleItems();

        UpdateJob();

        UpdateSuit();
    }

    //职业
    private void UpdateJob()
    {
        if (mJob == null)
        {
            return;
        }

        // Only three job values map to a sprite; any other value leaves the sprite as it was.
        int _job = Global.mInterClient.mMainCharacter.SJAttribute["job"];
        switch (_job)
        {
            case 100:
                mJob.spriteName = "zhanshi";
                break;
            case 101:
                mJob.spriteName = "fashi";
                break;
            case 102:
                mJob.spriteName = "daoshi";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The optional parameter lets Start call this directly while the dispatcher calls it with a
    /// payload it ignores.
    /// </summary>
    private void UpdateSuit(object param = null)
    {
        if (suitMark2 == null)
        {
            return;
        }

        suitMark2.gameObject.SetActive(true);

        int startCount;
        int ranKID;
        int nCurLevel;
        Global.ParseSuit(Global.mInterClient.mMainCharacter.mSJSuitMark, out startCount, out ranKID, out nCurLevel);
        suitMark2.spriteName = "rank_icon_shen" + ranKID;
        // Besides choosing the sprite, the game object is renamed to the rank id, e.g. rank 3
        // gives sprite "rank_icon_shen3" and object name "3".
        suitMark2.name = ranKID.ToString();
    }

    void cNotifyItemChange(object param)
    {
        Dictionary<string, int> _data = param as Dictionary<string, int>;
        int _pos = _data["position"];
        // Notices for positions outside this panel's slots are ignored.
        if (SQCtrl.Instance.isSJPos(_pos))
        {
            FreshRoleItem(_pos);
        }
    }

    void FreshRoleItems()
    {
        // Every child of EquipTran must carry an sjequipitem, or GetComponent returns null here.
        foreach (Transform child in EquipTran)
        {
            child.GetComponent<sjequipitem>().Init();
        }
    }

    void FreshRoleItem(int pos)
    {
        // Slot children are found by name, so each child is named after its bag position as a
        // string.
        Transform _t = EquipTran.Find(pos.ToString());
        if (_t)
        {
            _t.GetComponent<sjequipitem>().Init();
        }

        if (pos == WeaponID || pos == ClothID)
        {
            FreshInner(pos);
        }
    }

    void FreshInner(int pos)
    {
        // An id of 0 is the fallback when the slot is empty or the item has no definition, which
        // makes the setters show the default or empty image.
        int _id = 0;
        InterMsg.InterItem item = SQCtrl.Instance.getInterItem(pos);
        if (item != null)
        {
            // The cache property is set inside the definition callback, so the image follows the
            // definition lookup rather than this call.
            Global.uiMsgReceive.getInterItemDef(item.mTypeID, delegate (InterMsg.InterItemDef def) {
                if (def != null)
                {
                    _id = def.mInnerID;
                }
                if (pos == WeaponID)
                {
                    CacheWeaponID = _id;
                }
                else if (pos == ClothID)
                {
                    CacheClothID = _id;
                }
            });
        }
        else
        {
            if (pos == WeaponID)
            {
                CacheWeaponID = _id;
            }
            else if (pos == ClothID)
            {
                CacheClothID = _id;
            }
        }
    }

    void LoadDone(object retValue, object param)
    {
        // A failed load, or one with no target texture, leaves the target untouched.
        if (retValue != null && param != null)
        {
            byte[] _byte = (byte[])retValue;
            UITexture _tex = (UITexture)param;
            Texture2D _tex2D = Global.byte2texture(_byte) as Texture2D;

            _tex.mainTexture = _tex2D;
            _tex.MakePixelPerfect();
        }
    }
}
