/// <summary>
/// Guild actions offered outside the guild window.
/// </summary>
public static class GuildUtil
{
	/// <summary>
	/// Invites the named player into the main character's guild.
	/// </summary>
	public static void InviteRoleJoinGuild(string name)
	{
		Global.mInterClient.GuildInvite(name);
	}
}
