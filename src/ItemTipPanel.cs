using System.Collections.Generic;
using InterMsg;
using UnityEngine;

/// <summary>
/// The item tip: one panel under the UI root's windows that shows an item's name and the sections
/// of InterClient.ItemTip (or its description), with the buttons its caller gave (InitButton), each
/// a child named by its key whose click runs the button's callback and closes the tip.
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
    /// buttons. The name and sections come when the type's definition is known, compared with the
    /// worn item at comparePos (-1: none).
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
        object worn = null;
        if (item != null && comparePos != -1)
            Global.mInterClient.mMainCharacter.mItems.TryGetValue(comparePos, out worn);
        EquipUtil.GetDesp(typeID, delegate (InterItemDef def, object param)
        {
            mName.text = Global.GetNameColor(def.mQuality) + def.mName;
            mDesp.text = Global.TipStringHander(def.mDesp);
            if (worn == null)
                ShowSections(item, def, null, null);
            else
                EquipUtil.GetDesp(((InterItem)worn).mTypeID, delegate (InterItemDef wornDef, object p) { ShowSections(item, def, (InterItem)worn, wornDef); });
        });
    }

    /// <summary>
    /// The name and the other sections of InterClient.ItemTip, compared with the worn item when
    /// given; the kinds ItemTip does not handle keep the name and description.
    /// </summary>
    void ShowSections(InterItem item, InterItemDef def, InterItem worn, InterItemDef wornDef)
    {
        Dictionary<string, string> tips = Global.mInterClient.ItemTip(item, def, worn, wornDef, worn != null, false, true);
        if (tips == null)
            return;
        List<string> sections = new List<string>();
        foreach (KeyValuePair<string, string> pair in tips)
        {
            if (pair.Key != "Name" && pair.Value.Length > 0)
                sections.Add(Global.TipStringHander(pair.Value));
        }
        mName.text = Global.TipStringHander(tips["Name"]);
        mDesp.text = string.Join("\n", sections);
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
