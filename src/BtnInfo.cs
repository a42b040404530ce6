using UnityEngine;

/// <summary>
/// A left button of the events panel: one activity's title, with a red point when it has something
/// to claim. Clicking it opens that activity.
/// </summary>
public class BtnInfo : MonoBehaviour
{
    public UISprite btnBG;
    public UILabel title;
    public GameObject redPoint;
    private WonderfulActivity mPanel;
    private int mActType;

    public void SetData(WonderfulActivity panel, string name, int actType, int red)
    {
        mPanel = panel;
        mActType = actType;
        title.text = name;
        if (redPoint != null)
        {
            redPoint.SetActive(red == 1);
        }
    }

    public void OnClick()
    {
        mPanel.OnClickLeftBtn(this, mActType);
    }
}
