namespace AF.DATA
{
	/// <summary>
	/// The fight's own event ids, sent through AFEngine.MsgDispatch: TabTarget (the player picked a
	/// target by hand), PlayerEvent (a PlayerEventData: an object did an action) and BeginSkillCD (a
	/// DisplayEffectFactory.SkillCDMsg: a skill's cooldown starts).
	/// </summary>
	public static class MsgDispatch
	{
		public enum MsgCodeDefine
		{
			TabTarget = 33101,
			PlayerEvent = 33102,
			BeginSkillCD = 33103,
		}
	}
}
