/// <summary>
/// Talk ids of the general activity window (Protocol.MODULEID_GENERALACTIVITY).
/// </summary>
public static class GenerActivity
{
    /// <summary>
    /// An activity's state changed; a payload of "1" closes all full-screen windows.
    /// </summary>
    public const int OPT_Server_Loop_Act_State_Change = 5;
}
