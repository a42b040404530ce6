/// <summary>
/// Window ids of the server's Lua modules: FuLi (the welfare panels) and the general activity
/// module, whose talk 5 reply "1" closes all menus.
/// </summary>
public enum WindowID
{
    WINDOW_ID_CLOSE_ALL_MENU = 10005,
    WINDOW_ID_FULI = 10027,
}
