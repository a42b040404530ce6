using InterMsg;

/// <summary>
/// Other players as the inspect replies left them: the ghosts in InterClient's mMap.mMiniGhosts,
/// keyed by their uint id, with their worn items in mInfoItems.
/// </summary>
public static class OtherAttribute
{
    /// <summary>
    /// The name of the last player whose details were asked for; the inspect pages show that one
    /// when opened without a name.
    /// </summary>
    public static string lastCharacterName;

    /// <summary>
    /// The ghost of that id, or null when none has come.
    /// </summary>
    public static InterGhost GetPlayer(uint id)
    {
        if (Global.mInterClient == null)
        {
            return null;
        }
        lock (Global.mInterClient.mMap.mMiniGhosts)
        {
            InterGhost ghost;
            if (Global.mInterClient.mMap.mMiniGhosts.TryGetValue(id, out ghost))
            {
                return ghost;
            }
        }
        return null;
    }
}
