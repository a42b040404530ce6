/// <summary>
/// Window events: the server's Lua reply (16406), the click of an award item and the confirm
/// window.
/// </summary>
public static class WndMsgID
{
    public const int WND_MSG_ID_NETWORK = 16406;
    public const int WND_MSG_PACKET_BUY_ITEM_LEFT_NORMAL_CLICK = 33201;
    public const int WND_MSG_ASY_CONFIRM_WINDOW = 32879;
}
