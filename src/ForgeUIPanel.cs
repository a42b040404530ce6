using InterMsg;

/// <summary>
/// Opens the forge window on an item: its strengthen, spirit (注灵) or bless (祝福) page, with the
/// item as the window's param.
/// </summary>
public static class ForgeUIPanel
{
    public static void Cus_Strengthen(InterItem item)
    {
        Open("强化", item);
    }

    public static void Cus_Spirit(InterItem item)
    {
        Open("注灵", item);
    }

    public static void Cus_Pray(InterItem item)
    {
        Open("祝福", item);
    }

    static void Open(string page, InterItem item)
    {
        UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("锻造", item, page));
    }
}
