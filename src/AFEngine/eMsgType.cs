namespace AFEngine
{
  /// <summary>
  /// Event ids: a reply of the server's Lua modules (16406) and the confirm window (32879).
  /// </summary>
  public static class eMsgType
  {
    public const int MSG_SERVER_MESSAGE = 16406;
    public const int MSG_CONFIRMWINDOW_SHOW = 32879;
  }
}
