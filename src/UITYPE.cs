/// <summary>
/// Event and window ids of the server-opening activity panels: FULL_MENU is the server's Lua
/// reply (event 16406), SYSTERM_ACTIVITY the window id its activity replies come on.
/// </summary>
public enum UITYPE
{
    SYSTERM_ACTIVITY = 10031,
    FULL_MENU = 16406,
}
