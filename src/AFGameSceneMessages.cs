/// <summary>
/// Event ids of the game scene, sent through AFEngine.MsgDispatch.
/// </summary>
public enum AFGameSceneMessages
{
    /// <summary>
    /// Shows the new first-charge gift popup. Its senders (shenjiangactivity, and wuhunPanel by
    /// number) pass 150 with it.
    /// </summary>
    SHOW_FIRST_CHARGE_NEW_GIFT = 36866,
}
