/*
 * Shows the bag slots that SQCtrl reports as companion items, one instantiated sjequipitem per
 * slot, kept in AllItems by bag position. Start builds every slot, and an item-change message
 * rebuilds all slots when the changed position lies in the bag. Items are laid out in pages of 25
 * cells, and only pages 0 to 2 can be reached. The page changes through page-sprite clicks, PageUp
 * and PageDown events, or a horizontal drag, and each change slides Anim by 415 units per page.
 */
using UnityEngine;
using AppDto;
using System.Collections.Generic;
using AFEngine;

public class sjBagPanel : MonoBehaviour
{
    public List<UISprite> Pages = new List<UISprite>();

    public GameObject Item;
    public Transform ItemTran;
    public GameObject Anim;

    private Dictionary<int, sjequipitem> AllItems = new Dictionary<int, sjequipitem>();

    private float DragX;
    private int _Page;

    void Awake()
    {
        for (int i = 0; i < Pages.Count; i++)
        {
            UIEventListener.Get(Pages[i].gameObject).onClick = ClickPage;
        }

        MsgDispatch.AddListener(16134, cNotifyItemChange);
        MsgDispatch.AddListener("PageUp", PageUp);
        MsgDispatch.AddListener("PageDown", PageDown);
    }

    void OnDestroy()
    {
        MsgDispatch.RemoveListener(16134, cNotifyItemChange);
        MsgDispatch.RemoveListener("PageUp", PageUp);
        MsgDispatch.RemoveListener("PageDown", PageDown);
    }
    void Start()
    {
        InitBag();
    }
    void cNotifyItemChange(object param)
    {
        Dictionary<string, int> DicParam = param as Dictionary<string, int>;
        // Expects a Dictionary<string, int> payload with a "position" entry.
        int position = DicParam["position"];

        if (!SQCtrl.Instance.inBag(position))
            return;
        InitBag();
    }

    void InitBag()
    {
        for (int i = 0; i < SQCtrl.Instance.maxBagNum(); i++)
        {
            FreshBagItem(i);
        }
    }

    void FreshBagItem(int pos)
    {
        // An empty slot destroys any existing view. A filled slot that is not a companion item is
        // left as it is. Otherwise the existing view is re-initialised, or a new one is built.
        if (SQCtrl.Instance.getInterItem(pos) == null)
        {
            DestroyItem(pos);
            return;
        }

        if (!SQCtrl.Instance.isShenJiangItem(pos))
            return;

        sjequipitem ei = GetItem(pos);
        if (ei)
        {
            ei.Init();
        }
        else
        {
            BuildItem(pos);
        }
    }

    sjequipitem GetItem(int pos)
    {
        sjequipitem result;
        if (AllItems.TryGetValue(pos, out result))
        {
            return result;
        }
        return null;
    }

    void BuildItem(int pos)
    {
        GameObject go = (GameObject)Instantiate(Item, ItemTran);
        go.name = pos.ToString();
        go.transform.localScale = Vector3.one;

        sjequipitem ei = go.GetComponent<sjequipitem>();
        ei.Init();
        // The item is added before getPos runs, so its key is already present when the cell index
        // is looked up.
        AllItems.Add(pos, ei);
        go.transform.localPosition = getPos(pos);
    }

    void DestroyItem(int pos)
    {
        sjequipitem go = GetItem(pos);
        if (go)
        {
            Destroy(go.gameObject);
            AllItems.Remove(pos);
        }
    }

    private Vector3 getPos(int pos)
    {
        // The cell index is the key's place in AllItems enumeration order, not the bag position
        // itself. Cells form a 5x5 grid of 83 units per page, and pages are offset by 415 (5 ×
        // 83). For index 27: page 1, cell 2, x = 2×83 + 415 = 581, y = 0.
        int index = 0;
        List<int> keys = new List<int>(AllItems.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            if (keys[i] == pos)
            {
                index = i;
                break;
            }
        }

        int page = index / 25;
        int num = index - page * 25;
        float x = (num % 5) * 83f + page * 415;
        float y = (num / 5) * -83f;
        return new Vector3(x, y);
    }

    int Page
    {
        get { return _Page; }
        set
        {
            // Setting 0 always reapplies the page and tween, even if already on page 0. Other
            // values apply only when they change.
            if (value == 0 || (_Page != value))
            {
                _Page = value;
                SetPage();
                startTween();
            }
        }
    }

    void PageUp(object param = null)
    {
        if (_Page > 0)
            Page--;
    }

    void PageDown(object param = null)
    {
        // The upper bound of 2 limits paging to pages 0, 1 and 2.
        if (_Page < 2)
            Page++;
    }

    void startTween()
    {
        // Moves the container left by 415 per page over 0.3 seconds, matching the page offset used
        // in getPos.
        TweenPosition.Begin(Anim, 0.3f, new Vector3(-415 * _Page, 0f));
    }

    void SetPage()
    {
        for (int i = 0; i < Pages.Count; i++)
        {
            if (i == _Page)
                Pages[i].spriteName = "page_1";
            else
                Pages[i].spriteName = "page_2";
            Pages[i].MakePixelPerfect();
        }
    }

    void ClickPage(GameObject go)
    {
        int page;
        // Each page sprite's object name must parse as its page number; otherwise the click does
        // nothing.
        if (int.TryParse(go.name, out page))
        {
            Page = page;
        }
    }

    public void DragStart()
    {
        // Uses the mouse when there are no touches, the single touch when there is one, and
        // otherwise the first touch in its Began phase.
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

    public void DragEnd()
    {
        float x = 0f;
        if (Input.touchCount == 0)
        {
            x = Input.mousePosition.x;
        }
        else if (Input.touchCount == 1)
        {
            x = Input.GetTouch(0).position.x;
        }
        else
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Ended)
                {
                    x = Input.GetTouch(i).position.x;
                    break;
                }
            }
        }

        // Dragging right goes to the previous page and dragging left to the next. An unchanged x
        // leaves the page as it is.
        if (x > DragX)
        {
            PageUp();
        }
        else if (x < DragX)
        {
            PageDown();
        }
    }
}
