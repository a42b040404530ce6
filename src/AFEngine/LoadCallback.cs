namespace AFEngine
{
  /// <summary>
  /// Called when a load of the game's loader (Global.netload) ends: retValue is what was loaded
  /// (null when nothing could be), param is what the caller passed along with the request.
  /// </summary>
  public delegate void LoadCallback(object retValue, object param);
}
