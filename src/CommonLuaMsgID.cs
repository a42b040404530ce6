/// <summary>
/// Message ids of the server's "Common" Lua module.
/// </summary>
public static class CommonLuaMsgID
{
    /// <summary>
    /// Common.Msg_C_S_Fly_To: takes the player to a named place.
    /// </summary>
    public const int OPT_Client_Send_Fly_To = 104;
    /// <summary>
    /// Talk id of the reply Common.Msg_S_C_Common_Send_Level_Open (the unlock rules of all
    /// features, sent once after login), which comes on window Protocol.MODULEID_GENERALACTIVITY
    /// (10005) like the module's other replies; FunctionManager.Init takes its stream.
    /// </summary>
    public const int OPT_Server_Send_Level_Open = 1;
    /// <summary>
    /// Talk id of the reply Common.Msg_S_C_Common_Send_Fly_Map_Info (the maps of the teleport
    /// menu), on the same window; TransferController.Init takes its stream.
    /// </summary>
    public const int OPT_Server_Send_Fly_Map_Info = 2;
}
