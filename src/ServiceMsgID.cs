/// <summary>
/// Ids of the map service's events: MSG_M_C_I_MapEnter (16128) is sent when the player enters a
/// map.
/// </summary>
public enum ServiceMsgID
{
	MSG_M_C_I_MapEnter = 16128
}
