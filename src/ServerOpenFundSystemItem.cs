using OpenServerFundation;
using UnityEngine;

/// <summary>
/// One tier of the server-opening fund: the vcoin it gives and its state; its claim button (shown
/// while the tier is "E") claims the tier through the fund panel, by its 1-based index.
/// </summary>
public class ServerOpenFundSystemItem : MonoBehaviour
{
    public UILabel NumLabel;
    public GameObject Btn_GetAward;
    public UISprite AwardMark;
    private int index;
    private ServerOpenFundSystem system;

    public void Init(int index, sFundationAward data, ServerOpenFundSystem system)
    {
        this.index = index;
        this.system = system;
        gameObject.SetActive(true);
        NumLabel.text = data.nNum.ToString();
        Btn_GetAward.SetActive(data.strBtn == "E");
        AwardMark.gameObject.SetActive(data.strBtn != "E");
        AwardMark.spriteName = data.strBtn == "O" ? "icon_complete" : "icon_incomplete";
    }

    public void Btn_GetAwardClick()
    {
        system.ItemAwardGetClick(index);
    }
}
