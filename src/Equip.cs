/// <summary>
/// Item slot constants: the size, in pixels, an item icon is shown at.
/// </summary>
public static class Equip
{
    public static int nIconSizeW = 64;
    public static int nIconSizeH = 64;
}
