/// <summary>
/// One entry of the guild event log.
/// </summary>
public class stResGuildEventLog
{
	public int nType;
	public int nTime;
	public string szName1 = "";
	public string szName2 = "";
	public int nParam1;
}
