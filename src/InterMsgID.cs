/// <summary>
/// Event ids of InterClient's server messages, by name.
/// </summary>
public static class InterMsgID
{
    /// <summary>
    /// A companion's attributes arrived (InterMsg.MsgDefine.GATE_ADD_SJ); the param is the
    /// companion's ghost id, or null for the main character's own companion.
    /// </summary>
    public const int S_C_Slave_Info_Ntfy = InterMsg.MsgDefine.GATE_ADD_SJ;
}
