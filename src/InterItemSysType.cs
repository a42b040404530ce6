/// <summary>
/// Where an item of an item message lives: the guild bag, the auction house, a trade, or elsewhere.
/// </summary>
public enum InterItemSysType
{
    SysType_AuctionHouse = 0,
    SysType_DesTradeItem = 1,
    SysType_GuildBag = 2,
    SysType_Other = 3,
    SysType_ThisTradeItem = 4,
}
