/// <summary>
/// Message ids of the server's "WonderfulAct" Lua module (the events panel): requests the client
/// sends through Global.SendLuaMsg, and the talk ids of the replies, which come on window
/// Protocol.MODULEID_WONDERFULACTIVITY.
/// </summary>
public static class WonderfulActLuaMsgID
{
    public const int LuaMsgID_Req_All_Act_Title = 100;
    public const int LuaMsgID_Send_Act_Type = 101;
    public const int LuaMSgID_Req_Buy_Limit_Item = 102;
    public const int LuaMsgID_Req_Secret_Shop_Refresh = 103;
    public const int LuaMsgID_Req_Give_Loop_Act_Award = 104;
    public const int LuaMsgID_Req_Get_Award = 105;
    public const int LuaMsgID_Req_Buy_Secret_Item = 106;

    public const int OPT_Server_Send_All_Act_Title = 1;
    public const int OPT_Server_Send_Grade_Act_Info = 2;
    public const int OPT_Server_Send_Limit_Shop_Act_Info = 3;
    public const int OPT_Server_Send_Secret_Shop_Info = 4;
    public const int OPT_Server_Send_Rank_Act_Info = 5;
    public const int OPT_Server_Send_Kill_Act_Info = 6;
    public const int OPT_Server_Send_Luck_Round_Info = 7;
    public const int OPT_Server_Send_Luck_Round_PosId = 8;
    public const int OPT_Server_Add_Server_Log = 9;
    public const int OPT_Server_Send_Loop_Act_Info = 10;
}
