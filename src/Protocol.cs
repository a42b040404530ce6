/// <summary>
/// Window ids of the server's Lua modules, as they come in the "windowid" of event 16406.
/// </summary>
public enum Protocol
{
    MODULEID_GENERALACTIVITY = 10005,
    MODULEID_WONDERFULACTIVITY = 10030,
    MODULEID_PRAYEQUIPT = 10058,
    MODULEID_GEMSTONE = 10059,
    MODULEID_GROUP = 10060,
}
