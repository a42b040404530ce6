/// <summary>
/// UI events: an award item was clicked (NormalItemStruct sends itself), and a touch dragged left
/// or right.
/// </summary>
public enum UIMSG
{
    NORMALITEM_CLICK = 33201,
    TOUCH_DRAG_LEFT = 33202,
    TOUCH_DRAG_RIGHT = 33203,
}
