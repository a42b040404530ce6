namespace GameShare
{
  /// <summary>
  /// Event ids of the socket and debug notices, and the values they carry (MSG_CONNECTED, MSG_CONNECT_ERROR2).
  /// </summary>
  public static class eMsgType
  {
      public const int AF_MSG_DEBUG = 32861;
      public const int MSG_CLEAR_SOCKET = 17901;
      public const int MSG_CONNECTED = 17902;
      public const int MSG_CONNECT_ERROR2 = 17903;
      public const int MSG_DEBUG = 17904;
      public const int MSG_STARTUP = 17905;
      public const int MSG_STARTUP_SEND = 17906;
      public const int UI_MSG_SOURCE_WINDOW = 17907;
  }
}
