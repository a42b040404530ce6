/// <summary>
/// SCUI_COMMAND_TALK: a reply of the server's Lua modules, event 16406 {windowid, talkid, msg}.
/// </summary>
public enum CommandID
{
    SCUI_COMMAND_TALK = 16406,
}
