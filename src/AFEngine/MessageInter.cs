namespace AFEngine
{
  /// <summary>
  /// The reasons that come with NetMessageDef.MSG_INTERCLIENT: a broken send or a watchdog time-out.
  /// </summary>
  public enum MessageInter
  {
      EM_CLIENTMSG_BROKEN = 1,
      EM_CLIENTMSG_WDTIMEOUT = 2,
  }
}
