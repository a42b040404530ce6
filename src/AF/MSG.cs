namespace AF
{
  /// <summary>
  /// Event ids InterClient listens for. AFSocket announces a connect as MSG_STARTUP, so
  /// SOCKET_CONNECT is that event.
  /// </summary>
  public static class MSG
  {
    public const int SOCKET_CONNECT = GameShare.eMsgType.MSG_STARTUP;
  }
}
