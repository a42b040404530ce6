using System.Collections.Generic;

namespace InterMsg
{
	/// <summary>
	/// A guild as listed by the server (InterClient.mGuildList, keyed by mName).
	/// </summary>
	public class InterGuild
	{
		public string mName = "";
		public string mDesp = "";
		public string mNotice = "";
		public string mMasterName = "";
		public int mMasterLevel;
		public int mMemberNumber;
		public int Member_Max;
		public int mLevel;
		public int mDonation;
		public int mNextLevelDonation;
		public int mMydonation;
		public int mGuildPower;
		public int IsKingGuild;
		public uint guild_set;
		public long guildMomey;
		public long guildLvUpMomey;
		public Dictionary<object, object> mRealMembers = new Dictionary<object, object>();		// nick name -> member info
		public Dictionary<object, object> mEnteringMembers = new Dictionary<object, object>();
		public Dictionary<object, object> mFriends = new Dictionary<object, object>();			// guild name -> info
		public Dictionary<object, object> mEnemys = new Dictionary<object, object>();			// an empty enemy list is stored as null
	}
}
