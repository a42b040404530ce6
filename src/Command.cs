/// <summary>
/// UI commands: SHOW_ITEMTIPPANEL is the click of an award item (NormalItemStruct), which shows
/// its tip.
/// </summary>
public enum Command
{
    SHOW_ITEMTIPPANEL = 33201,
}
