namespace WonderfulAct
{
    /// <summary>
    /// Activity types sent in Msg_C_S_Open_Act_Type (the events panel's left buttons carry them).
    /// Type 5 is the prize wheel.
    /// </summary>
    public enum ActType
    {
        Server_Bao = 3,
    }
}
