namespace InterMsg
{
  /// <summary>
  /// Gate codes: the ping-finish request and the guild member list kinds.
  /// </summary>
  public static class GateMsgDefine
  {
      public const int CMSG_PING_FINISH = 17400;
      public const int GUILD_PLAYERLIST_BATTLE = 1;
      public const int GUILD_PLAYERLIST_NORMAL = 0;
  }
}
