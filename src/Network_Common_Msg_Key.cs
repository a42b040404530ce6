/// <summary>
/// The keys of a Lua reply's dictionary (event 16406).
/// </summary>
public static class Network_Common_Msg_Key
{
    public const string windowid = "windowid";
    public const string talkid = "talkid";
    public const string msg = "msg";
}
