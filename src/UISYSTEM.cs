/// <summary>
/// System window events: CONFIRMWINDOW opens the confirm window with a ConfirmWindowParam.
/// </summary>
public enum UISYSTEM
{
    CONFIRMWINDOW = 32879,
}
