/// <summary>
/// A button of the item tip (ItemTipPanel.InitButton): what it runs when clicked.
/// </summary>
public class ItemTipButtonMsg
{
    public delegate void ClickCallBack();
}
