using UnityEngine;

/// <summary>
/// The help box the panels show while their help button is held: one box under the UI root's
/// windows with a title and a text label. ShowHelp shows it with the text at the given depth and
/// size, scaled by scale when above 0 (layer names a sorting layer; nothing is drawn here, so it
/// is not kept); Close hides it.
/// </summary>
public class PubHelp : MonoBehaviour
{
    static PubHelp mInstance;

    public UILabel mTitle;
    public UILabel mText;

    public static PubHelp Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject("PubHelp");
                if (UIMsgReceive.instance != null)
                {
                    go.transform.parent = UIMsgReceive.instance.Windows.transform;
                }
                mInstance = go.AddComponent<PubHelp>();
                mInstance.mTitle = mInstance.AddLabel("Title");
                mInstance.mText = mInstance.AddLabel("Text");
            }
            return mInstance;
        }
    }

    public void ShowHelp(string title, string text, int depth = 99, string layer = "Default", int width = 792, int height = 412, float scale = 1f)
    {
        gameObject.SetActive(true);
        mTitle.text = title;
        mText.text = text;
        mText.depth = depth;
        mText.SetDimensions(width, height);
        if (scale > 0)
        {
            transform.localScale = Vector3.one * scale;
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    UILabel AddLabel(string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(transform, false);
        return go.AddComponent<UILabel>();
    }
}
