namespace InterMsg
{
  /// <summary>
  /// Ghost types; the main character is 999.
  /// </summary>
  public static class GhostTypeDefine
  {
      public const int GHOST_TYPE_SELF = 999;
  }
}
