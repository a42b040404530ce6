/// <summary>
/// Event ids of the item, talk and status notices, and the item owner and position kinds.
/// </summary>
public enum InterMsgType
{
    ITEM_OWNERTYPE_AUCTIONHOUSE = 17800,
    ITEM_OWNERTYPE_BODY = 1,
    ITEM_OWNERTYPE_STORE = 3,
    ITEM_POSITION_TYPE_CONSIGN_SELL_BEGIN = 17803,
    ITEM_POSITION_TYPE_CONSIGN_SELL_END = 17804,
    // An item of the bag or the body changed: the bag's item change event (16134), which the
    // bag views listen under.
    NTF_CHANGEITEM = 16134,
    NTF_CONSIGN_CHANGEITEM = 17806,
    NTF_ITEM_EXTRA_CHANGE = 17807,
    NTF_ITEM_TALK = 17808,
    NTF_PLAYERPKSTATECHANGE = 17809,
    NTF_PLAYER_TALK = 17810,
    NTF_STATUSCHANGE = 17811,
}
