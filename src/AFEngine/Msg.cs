namespace AFEngine
{
  /// <summary>
  /// Event ids the panels listen for. A reply of the server's Lua modules is event 16406 under
  /// each of its names; 16134 is the bag's item change, 32879 opens the confirm window.
  /// </summary>
  public static class Msg
  {
    public const int COMMON_LUA_MSG = 16406;
    public const int RECEIVE_COMMUNSERVICE_REQUEST = 16406;
    public const int BAG_RefreshBagItemView = 16134;
    public const int CONFIRM_SHOW = 32879;
    public const int SHOW_CONFIRM_WINDOW = 32879;
    /// <summary>
    /// The red-point notices changed (NoticeIconSystem's statuses): menu buttons show or hide their
    /// dots again.
    /// </summary>
    public const int RECEIVE_REDPOINTTIP = 32950;
    /// <summary>
    /// A function's unlock state changed: FunctionManager's event.
    /// </summary>
    public const string FunctionChange = EventMgr.FreshBtnFunction;
  }
}
