/// <summary>
/// Item owner kinds that the item messages carry as sys_type.
/// </summary>
public enum GuildMsgDefine
{
    INTER_ITEM_OWNERTYPE_BODY = 1,
    INTER_ITEM_OWNERTYPE_STORE_TEMP = 3,
}
