/*
 * Runs the rune screen. It lays out the bag's rune items in swipeable 3×3 pages and keeps page
 * dots and background cells for the page count. It fills the rune sockets and the attribute
 * summary, and shows a quick-buy shop. Awake registers handlers and sends the first request.
 * Replies arrive as 16406 messages that cResCommonLuaMsg routes by window and talk id. Socket info
 * goes to the holes and the summary labels. A shop type reply triggers a shop item request, whose
 * reply builds the buy list. A success reply plays an effect and closes the confirm dialog. Bag
 * item-change notices keep the page contents current. The static helpers read rune data from
 * "fuwen_config".
 */
using AFEngine;
using System.Collections.Generic;
using UnityEngine;

public class sjRunePanel : MonoBehaviour
{
    public Shader shader;
    public Texture2D mask;

    public List<sjRuneHole> Holes = new List<sjRuneHole>();

    public GameObject BG;
    public GameObject Anim;

    public UIGrid ItemBGGrid;
    public GameObject Item;
    public Transform ItemTran;

    public UIGrid PagesGrid;

    List<UISprite> Pages = new List<UISprite>();

    /// <summary>
    /// Maps a bag position to its item UI; both layout and page count are worked out from this
    /// dictionary.
    /// </summary>
    Dictionary<int, sjequipitem> AllItems = new Dictionary<int, sjequipitem>();

    public QuickBuyItem MallItemPrefab;
    public Transform MallItemTran;

    public GemUIDialog ConfirmPanel;

    FuWenMsg.Msg_S_C_Gem_Stone_Shop_Type ShopMsg;


    void Awake()
    {
        MsgDispatch.AddListener("PageUp", PageUp);
        MsgDispatch.AddListener("PageDown", PageDown);
        MsgDispatch.AddListener("Hole_Click", Hole_Click);

        MsgDispatch.AddListener(16406, cResCommonLuaMsg);
        MsgDispatch.AddListener(16134, cNotifyItemChange);

        // Drag handlers go on the background here, and BuildItemBG adds them to every background
        // cell, so a swipe anywhere flips pages.
        UIEventListener.Get(BG).onDragStart = DragStart;
        UIEventListener.Get(BG).onDragEnd = DragEnd;

        // The reply to this request comes back through cResCommonLuaMsg.
        SendLuaMsg(100, string.Empty);//符文
    }

    void OnDestroy()
    {
        MsgDispatch.RemoveListener("PageUp", PageUp);
        MsgDispatch.RemoveListener("PageDown", PageDown);
        MsgDispatch.RemoveListener("Hole_Click", Hole_Click);

        MsgDispatch.RemoveListener(16406, cResCommonLuaMsg);
        MsgDispatch.RemoveListener(16134, cNotifyItemChange);
    }

    void Start()
    {
        InitBag();
    }

    /// <summary>
    /// The channel name defaults to "FuWen"; Shop_Type passes "Shop" to reach the shop handler.
    /// </summary>
    void SendLuaMsg<T>(int msgid, T t, string lua = "FuWen")
    {
        Global.SendLuaMsg(lua,msgid, t);
    }

    /// <summary>
    /// The payload must be a Dictionary&lt;object, object&gt; whose "windowid" and "talkid" values
    /// are boxed ints. A missing or null "msg" stream is skipped; each inner break only leaves the
    /// talk-id switch.
    /// </summary>
    void cResCommonLuaMsg(object param)
    {
        Dictionary<object, object> _talkFrom = (Dictionary<object, object>)param;

        object windowid;
        if (_talkFrom.TryGetValue("windowid", out windowid))
        {
            switch ((int)windowid)
            {
                case 10006:
                    {
                        object _talk;
                        if (_talkFrom.TryGetValue("talkid", out _talk))
                        {
                            switch ((int)_talk)
                            {
                                case 1:
                                    {
                                        object _stream;
                                        if (_talkFrom.TryGetValue("msg", out _stream))
                                        {
                                            if (_stream == null)
                                            {
                                                break;
                                            }
                                            Shop_Send_Item((System.IO.Stream)_stream);
                                        }
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                case 10057:
                    {
                        object _talk;
                        if (_talkFrom.TryGetValue("talkid", out _talk))
                        {
                            switch ((int)_talk)
                            {
                                case 100:
                                    {
                                        object _stream;
                                        if (_talkFrom.TryGetValue("msg", out _stream))
                                        {
                                            if (_stream == null)
                                            {
                                                break;
                                            }
                                            FuWen_Pos_Info((System.IO.Stream)_stream);
                                        }
                                        break;
                                    }
                                case 102:
                                    {
                                        object _stream;
                                        if (_talkFrom.TryGetValue("msg", out _stream))
                                        {
                                            if (_stream == null)
                                            {
                                                break;
                                            }
                                            Shop_Type((System.IO.Stream)_stream);
                                        }
                                        break;
                                    }
                                case 103:
                                    {
                                        Success();
                                        break;
                                    }
                            }
                        }
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// 物品更新
    /// </summary>
    /// <param name="param"></param>
    void cNotifyItemChange(object param)
    {
        Dictionary<string, int> _data = param as Dictionary<string, int>;
        int _pos = _data["position"];
        FreshBagItem(_pos);
    }

    void InitBag()
    {
        // The summary labels start as inactive; FuWen_Pos_Info later fills in the rune values.
        InitAttData();

        for (int i = 0; i < SQCtrl.Instance.maxBagNum(); i++)
        {
            FreshBagItem(i);
        }

        // With no rune items, getPos never runs and so never sets maxPage; setting it here still
        // builds three pages of empty cells and dots.
        if(AllItems.Count == 0)
        {
            maxPage = 3;
        }

        // Page's setter always acts on 0, so this marks the first dot and moves the strip to the
        // start even though _Page is already 0.
        Page = 0;
    }

    void FreshBagItem(int pos)
    {
        //没物品删除
        InterMsg.InterItem _item = SQCtrl.Instance.getInterItem(pos);
        if (_item == null)
        {
            DestroyItem(pos);
            return;
        }
        //不是符文跳过
        if(!SQCtrl.Instance.isRuneItem(pos))
        {
            DestroyItem(pos);
            return;
        }
        //更新符文物品
        sjequipitem _item_ui = GetItem(pos);
        if (_item_ui)
        {
            _item_ui.Init();
        }
        else
        {
            BuildItem(pos);
        }
    }

    sjequipitem GetItem(int pos)
    {
        sjequipitem _item;
        if (AllItems.TryGetValue(pos, out _item))
        {
            return _item;
        }
        return null;
    }

    /// <summary>
    /// BuildItem is only reached when GetItem returned null, so the Add below cannot hit a
    /// duplicate key.
    /// </summary>
    void BuildItem(int pos)
    {
        // The item is named after its bag position.
        GameObject _go = GameObject.Instantiate(this.Item, ItemTran) as GameObject;
        _go.name = pos.ToString();
        _go.transform.localScale = Vector3.one;
        sjequipitem _item = _go.GetComponent<sjequipitem>();
        _item.Init();
        
        AllItems.Add(pos, _item);

        SetLocalPosition(pos);

        // Adding an item can shift the index, and so the place, of the others, so every item is
        // placed again.
        ResetItemPos();
    }
	
	void DestroyItem(int pos)
    {
        sjequipitem _item = GetItem(pos);
        if(_item)
        {
            GameObject.Destroy(_item.gameObject);
            AllItems.Remove(pos);
        }

        // Runs even when nothing was removed, so the layout is rebuilt on every call.
        ResetItemPos();
    }

    void ResetItemPos()
    {
        // Keys are copied first because getPos enumerates the dictionary for each item.
        List<int> _keyList = new List<int>(AllItems.Keys);
        for(int i = 0; i<_keyList.Count; i++)
        {
            SetLocalPosition(_keyList[i]);
        }
    }

    void SetLocalPosition(int pos)
    {
        sjequipitem _eq = GetItem(pos);
        if(_eq)
        {
            _eq.transform.localPosition = getPos(pos);
        }
    }

    /// <summary>
    /// An item's slot is its index in the dictionary's key enumeration order, not its bag position
    /// value. A key that is not found falls back to index 0.
    /// </summary>
    Vector3 getPos(int pos)
    {
        int _index = 0;
        List<int> _keyList = new List<int>(AllItems.Keys);

        // The page count is recomputed on every call: at least 3, and above 27 items it is
        // ceil(count / 9). For example, 28 items give 28 / 9 + 1 = 4 pages.
        if(_keyList.Count < 28)
        {
            maxPage = 3;
        }
        else
        {
            maxPage = _keyList.Count % 9 == 0 ? _keyList.Count / 9 : _keyList.Count / 9 + 1;
        }

        for(int i = 0; i<_keyList.Count; i++)
        {
            if(_keyList[i] == pos)
            {
                _index = i;
                break;
            }
        }

        // The index splits into a page and a slot in that page. For example, index 13 is page 1,
        // slot 4, i.e. column 1, row 1, so x = 83 + 249 = 332 and y = -83. One page is 3 × 83 =
        // 249 wide, the step startTween scrolls by.
        int _nuw = _index / 9;
        int _bs = _index - _nuw * 9;

        float _x = _bs % 3 * 83f + _nuw * 249;
        float _y = _bs / 3 * -83f;

        return new Vector3(_x, _y);
    }

    int _Page;
    int Page
    {
        get
        {
            return _Page;
        }
        set
        {
            // A value of 0 always applies, other values only on change.
            if(value == 0 || _Page != value)
            {
                _Page = value;

                SetPage();

                startTween();
            }
        }
    }


    int _maxPage;
    int maxPage
    {
        get
        {
            return _maxPage;
        }
        set
        {
            // Only a real change rebuilds, so repeated getPos calls with the same count cost
            // nothing here.
            if(_maxPage != value)
            {
                _maxPage = value;

                BuildItemBG();
                BuildPage();
            }
        }
    }

    void BuildItemBG()
    {
        // Cells are only added, never removed. Going from 3 to 4 pages with 27 cells adds 36 - 27
        // = 9.
        int num = _maxPage * 9 - ItemBGGrid.transform.childCount;
        if (num <= 0)
        {
            return;
        }

        for (int i = 0; i < num; i++)
        {
            GameObject go = new GameObject("Sprite");
            go.layer = 9;
            go.transform.parent = ItemBGGrid.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            UISprite _sprite = go.AddComponent<UISprite>();
            _sprite.atlas = Global.PubAtlas3;
            _sprite.spriteName = "eq";
            _sprite.width = _sprite.height = 74;
            // The collider is sized to the widget so the cell can receive drag events.
            go.AddComponent<BoxCollider>();
            NGUITools.UpdateWidgetCollider(go);

            UIEventListener.Get(go).onDragStart = DragStart;
            UIEventListener.Get(go).onDragEnd = DragEnd;
        }
        ItemBGGrid.repositionNow = true;
    }

    void PageUp(object param = null)
    {
        if (_Page > 0)
        {
            Page--;
        }
    }

    void PageDown(object param = null)
    {
        if (_Page < maxPage - 1)
        {
            Page++;
        }
    }

    void startTween()
    {
        // The strip moves left by one page width (249) per page over 0.3 seconds, matching the x
        // offset from getPos.
        TweenPosition.Begin(Anim, 0.3f, new Vector3(-249 * _Page, 0));
    }

    void BuildPage()
    {
        // Dots are only added. Each new dot is named after its page index, e.g. growing from 3 to
        // 4 pages adds dot "3", which ClickPage parses back into a page number.
        int num = _maxPage - PagesGrid.transform.childCount;
        if (num <= 0)
        {
            return;
        }

        for (int i = 0; i < num; i++)
        {
            GameObject go = new GameObject((_maxPage - num + i).ToString());
            go.layer = 9;
            go.transform.parent = PagesGrid.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            UISprite _sprite = go.AddComponent<UISprite>();
            _sprite.atlas = Global.PubAtlas3;
            _sprite.spriteName = "page_2";
            _sprite.MakePixelPerfect();
            go.AddComponent<BoxCollider>();
            NGUITools.UpdateWidgetCollider(go);

            UIEventListener.Get(go).onClick = ClickPage;

            // Pages keeps the same order as the dot names, so SetPage can mark the current page by
            // list index.
            Pages.Add(_sprite);
        }
        PagesGrid.repositionNow = true;
    }

    void SetPage()
    {
        for (int i = 0; i < Pages.Count; i++)
        {
            if (i == _Page)
            {
                Pages[i].spriteName = "page_1";
            }
            else
            {
                Pages[i].spriteName = "page_2";
            }
            Pages[i].MakePixelPerfect();
        }
    }

    void ClickPage(GameObject go)
    {
        int i;
        if (int.TryParse(go.name, out i))
        {
            Page = i;
        }
    }

    float DragX;

    void DragStart(GameObject go)
    {
        // With no touches the mouse is used; with several, the first touch in the Began phase is
        // used.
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
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    DragX = Input.GetTouch(i).position.x;
                    break;
                }
            }
        }
    }

    void DragEnd(GameObject go)
    {
        float _endX = 0;
        if (Input.touchCount == 0)
        {
            _endX = Input.mousePosition.x;
        }
        else if (Input.touchCount == 1)
        {
            _endX = Input.GetTouch(0).position.x;
        }
        else
        {
            // If no touch is in the Ended phase, _endX stays 0, which is then treated as a
            // leftward drag.
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Ended)
                {
                    _endX = Input.GetTouch(i).position.x;
                    break;
                }
            }
        }

        // Dragging right goes to the previous page and dragging left to the next; equal positions
        // do nothing.
        if (_endX > DragX)
        {
            PageUp();
        }
        else if (_endX < DragX)
        {
            PageDown();
        }
    }

    void FuWen_Pos_Info(System.IO.Stream msg)
    {
        FuWenMsg.Msg_S_C_FuWen_Pos_Info _msg = Global.ProtoDeserialize<FuWenMsg.Msg_S_C_FuWen_Pos_Info>(msg);

        // Socket entries pair with Holes by list order; entries beyond the number of holes only
        // update the summary labels.
        for (int i = 0; i < _msg.fuwenPosList.Count; i++)
        {
            FuWenMsg.sFuWenPosInfo _info = _msg.fuwenPosList[i];

            Add_Desp(_info);

            if (Holes.Count > i)
            {
                Holes[i].Init(_info, LoadDone);
            }
        }
    }

    /// <summary>
    /// Unlike the role panel's callback, this wraps the image in a new material with the panel's
    /// shader and mask texture and assigns that material, not mainTexture.
    /// </summary>
    void LoadDone(object retValue, object param)
    {
        if (retValue != null && param != null)
        {
            byte[] _byte = (byte[])retValue;
            UITexture _icon = (UITexture)param;
            Material mat = new Material(shader);
            mat.mainTexture = Global.byte2texture(_byte) as Texture2D;
            mat.SetTexture("_Mask", mask);
            _icon.material = mat;
        }
    }

    public UILabel[] addLab;
    public GameObject[] titleIcon;

    /// <summary>
    /// Only open sockets holding a rune change the summary. The first config entry with the rune's
    /// id sets one label according to its type.
    /// </summary>
    void Add_Desp(FuWenMsg.sFuWenPosInfo info)
    {
        if(info == null)
        {
            return;
        }
        if(info.nOpenState == 0)
        {
            return;
        }
        if(info.nFuWenId == 0)
        {
            return;
        }

        JsonData _json = AFJsonUtil.GetJson("fuwen_config");
        if(_json == null)
        {
            return;
        }
        for(int i = 0; i<_json.Count; i++)
        {
            JsonData _data = _json[i];
            int _id = AFJsonUtil.GetInt(_data, "id");
            if(_id != info.nFuWenId)
            {
                continue;
            }

            int _type = AFJsonUtil.GetInt(_data, "type");
            // Label indices follow the display order, not the type number. For example, type 2
            // fills index 4 and type 3 fills index 3.
            switch(_type)
            {
                case 1:
                    addLab[2].text = GetAttContent("合击技能对战士职业伤害提高", AFJsonUtil.GetFloat(_data, "zs"));
                    break;
                case 3:
                    addLab[3].text = GetAttContent("合击技能对法师职业伤害提高", AFJsonUtil.GetFloat(_data, "fs"));
                    break;
                case 2:
                    addLab[4].text = GetAttContent("合击技能对道士职业伤害提高", AFJsonUtil.GetFloat(_data, "ds"));
                    break;
                case 4:
                    addLab[1].text = GetAttContent("合击技能对玩家(神将)伤害提高", AFJsonUtil.GetFloat(_data, "all_job"));
                    break;
                case 5:
                    addLab[0].text = GetAttContent("合击技能对怪物伤害提高", AFJsonUtil.GetFloat(_data, "all_mon"));
                    break;
                case 6:
                    addLab[5].text = GetAttContent("合击技能冷却时间减少", AFJsonUtil.GetFloat(_data, "cd"));
                    break;
                default:
                    break;
            }
            break;
        }
    }

    void InitAttData()
    {
        addLab[2].text = GetAttContent("合击技能对战士职业伤害提高", 0);
        addLab[3].text = GetAttContent("合击技能对法师职业伤害提高", 0);
        addLab[4].text = GetAttContent("合击技能对道士职业伤害提高", 0);
        addLab[1].text = GetAttContent("合击技能对玩家(神将)伤害提高", 0);
        addLab[0].text = GetAttContent("合击技能对怪物伤害提高", 0);
        addLab[5].text = GetAttContent("合击技能冷却时间减少", 0);
    }

    /// <summary>
    /// A positive value gives a green line ending in the value and "%", e.g. 5 gives "...5%". Zero
    /// or less gives the grey text with a red inactive marker. The bracket codes are NGUI colour
    /// tags.
    /// </summary>
    string GetAttContent(string context, float num)
    {
        if (num > 0)
        {
            return "[00FF00]" + context + num + "%";
        }

        return "[9A8C7D]" + context + "[-]  [FF0000]未激活[-]";
    }

    void Shop_Type(System.IO.Stream msg)
    {
        // The shop type is kept so the later item list reply can be matched to this screen.
        ShopMsg = Global.ProtoDeserialize<FuWenMsg.Msg_S_C_Gem_Stone_Shop_Type>(msg);

        Shop.Msg_C_S_Shop_Notify_Item _msg = new Shop.Msg_C_S_Shop_Notify_Item();
        _msg.nType = ShopMsg.nShopType;

        SendLuaMsg(100, _msg, "Shop");
    }

    void Shop_Send_Item(System.IO.Stream msg)
    {
        Shop.Msg_S_C_Shop_Send_Item _msg = Global.ProtoDeserialize<Shop.Msg_S_C_Shop_Send_Item>(msg);
        // Needs ShopMsg from an earlier Shop_Type; lists for other shop types are ignored.
        if (_msg.nType != ShopMsg.nShopType)
        {
            return;
        }

        // The old buy entries are destroyed before the list is rebuilt from the reply.
        NGUITools.DestroyChildren(MallItemTran);

        List<QuickBuyItem> ItemDataList = new List<QuickBuyItem>();
        UIUtils.SetUIItemList(MallItemTran, MallItemPrefab, _msg.itemList, ref ItemDataList, delegate (Shop.sShopItemInfo data, QuickBuyItem item, int index)
        {
            item.SetParam(data.nItemID, data.nID, data.nPrice, data.nCostID, data.nIsUse == 1, false,  "rune_quick_buy");
        });
    }

    void Success()
    {
        // The effect position is scaled by the UI camera size and UI factor.
        UIMsgReceive.instance.PlaySucceedEffect(new Vector3(-45* DisplayMap.UICameraSize * Global.uiFactor, 17 * DisplayMap.UICameraSize * Global.uiFactor));
        ConfirmPanel.Close();
    }

    void Hole_Click(object param)
    {
        FuWenMsg.sFuWenPosInfo _info = (FuWenMsg.sFuWenPosInfo)param;
        if(_info == null)
        {
            return;
        }
        // A locked socket only logs an error and opens no dialog.
        if(_info.nOpenState == 0)
        {
            Debug.LogError("未开启！");
            return;
        }

        // An empty socket opens the dialog for inlaying and a filled one for devouring.
        GemUIDialog.Type type = GemUIDialog.Type.镶嵌;
        if (_info.nFuWenId == 0)
        {
            type = GemUIDialog.Type.镶嵌;
        }
        else
        {
            type = GemUIDialog.Type.吞噬;
        }
        ConfirmPanel.InitData(_info.nPos, 0, type, GemUIDialog.PanelName.符文);
    }

    /// <summary>
    /// When str is given, that field of the first entry with the id is returned. Otherwise the
    /// first positive value among zs, fs, ds, all_job, all_mon and cd, in that order, is returned.
    /// The result is 0 when the table or id is missing, or when all those values are 0 or below.
    /// </summary>
    public static float GetRuneAtt(int nId, string str = "")
    {
        JsonData _json = AFJsonUtil.GetJson("fuwen_config");
        if(_json == null)
        {
            return 0;
        }
        for (int i = 0; i < _json.Count; i++)
        {
            JsonData _data = _json[i];
            int _id = AFJsonUtil.GetInt(_data, "id");
            if (_id != nId)
            {
                continue;
            }
            float _zs, _fs, _ds, _alljob, _allmon, _cd;
            _zs = AFJsonUtil.GetFloat(_data, "zs");
            _fs = AFJsonUtil.GetFloat(_data, "fs");
            _ds = AFJsonUtil.GetFloat(_data, "ds");
            _alljob = AFJsonUtil.GetFloat(_data, "all_job");
            _allmon = AFJsonUtil.GetFloat(_data, "all_mon");
            _cd = AFJsonUtil.GetFloat(_data, "cd");

            if (!string.IsNullOrEmpty(str))
            {
                return AFJsonUtil.GetFloat(_data, str);
            }

            if (_zs > 0)
            {
                return _zs;
            }
            if (_fs > 0)
            {
                return _fs;
            }
            if (_ds > 0)
            {
                return _ds;
            }
            if (_alljob > 0)
            {
                return _alljob;
            }
            if (_allmon > 0)
            {
                return _allmon;
            }
            if (_cd > 0)
            {
                return _cd;
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns the "level" string of the first entry with the id, or an empty string.
    /// </summary>
    public static string GetRuneLevelName(int nId)
    {
        JsonData _json = AFJsonUtil.GetJson("fuwen_config");
        if (_json == null)
        {
            return string.Empty;
        }
        for (int i = 0; i < _json.Count; i++)
        {
            JsonData _data = _json[i];
            int _id = AFJsonUtil.GetInt(_data, "id");
            if (_id != nId)
            {
                continue;
            }

            return AFJsonUtil.GetString(_data, "level");
        }
        return string.Empty;
    }

    /// <summary>
    /// A type argument of 0 returns the attribute description used in the summary labels; any other
    /// value returns the rune's name. An unknown rune type gives an empty string.
    /// </summary>
    public static string GetGemTypeName(int nId,int type = 0)
    {
        int _type = (int)GetRuneAtt(nId, "type");
        switch(_type)
        {
            case 1:
                return type == 0 ? "合击技能对战士职业伤害提高" : "制裁符文【战】";
            case 3:
                return type == 0 ? "合击技能对法师职业伤害提高" : "制裁符文【法】";
            case 2:
                return type == 0 ? "合击技能对道士职业伤害提高" : "制裁符文【道】";
            case 4:
                return type == 0 ? "合击技能对玩家(神将)伤害提高" : "追命符文";
            case 5:
                return type == 0 ? "合击技能对怪物伤害提高" : "惩戒符文";
            case 6:
                return type == 0 ? "合击技能冷却时间减少" : "冷却符文";
            default:
                return string.Empty;
        }
    }

}
