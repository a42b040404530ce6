using System.Collections.Generic;
using InterMsg;
using UnityEngine;

/// <summary>
/// The item tip: one panel under the UI root's windows that shows an item's name and description,
/// with the buttons its caller gave (InitButton), each a child named by its key whose click runs
/// the button's callback and closes the tip.
/// </summary>
public class ItemTipPanel : MonoBehaviour
{
    static ItemTipPanel mInstance;

    public UILabel mName;
    public UILabel mDesp;

    Dictionary<string, ItemTipButtonMsg.ClickCallBack> mButtons = new Dictionary<string, ItemTipButtonMsg.ClickCallBack>();
    List<GameObject> mButtonObjs = new List<GameObject>();

    public static ItemTipPanel Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject("ItemTipPanel");
                if (UIMsgReceive.instance != null)
                {
                    go.transform.parent = UIMsgReceive.instance.Windows.transform;
                }
                mInstance = go.AddComponent<ItemTipPanel>();
                mInstance.mName = mInstance.AddChild("Name").AddComponent<UILabel>();
                mInstance.mDesp = mInstance.AddChild("Desp").AddComponent<UILabel>();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// The buttons of the next tip Init shows, by name.
    /// </summary>
    public void InitButton(Dictionary<string, ItemTipButtonMsg.ClickCallBack> buttons)
    {
        mButtons = buttons;
    }

    /// <summary>
    /// Shows the tip of the item (or of the type when item is null). With onlyShow the tip has no
    /// buttons. The name and description come when the type's definition is known.
    /// </summary>
    public void Init(InterItem item, int typeID, string owner, bool onlyShow, bool showMask, int comparePos, bool bind)
    {
        gameObject.SetActive(true);
        foreach (GameObject old in mButtonObjs)
        {
            Destroy(old);
        }
        mButtonObjs.Clear();
        if (!onlyShow)
        {
            foreach (KeyValuePair<string, ItemTipButtonMsg.ClickCallBack> pair in mButtons)
            {
                GameObject button = AddChild(pair.Key);
                ItemTipButtonMsg.ClickCallBack callback = pair.Value;
                UIEventListener.Get(button).onClick = delegate (GameObject go)
                {
                    CloseTip();
                    callback();
                };
                mButtonObjs.Add(button);
            }
        }
        mButtons = new Dictionary<string, ItemTipButtonMsg.ClickCallBack>();

        mName.text = string.Empty;
        mDesp.text = string.Empty;
        EquipUtil.GetDesp(typeID, delegate (InterItemDef def, object param)
        {
            mName.text = Global.GetNameColor(def.mQuality) + def.mName;
            mDesp.text = Global.TipStringHander(def.mDesp);
        });
    }

    GameObject AddChild(string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(transform, false);
        return go;
    }

    public void CloseTip()
    {
        gameObject.SetActive(false);
    }
}
