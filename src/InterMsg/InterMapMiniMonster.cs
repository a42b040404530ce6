namespace InterMsg
{
	/// <summary>
	/// A monster shown on the mini-map.
	/// </summary>
	public class InterMapMiniMonster
	{
		public string mMapID = "";
		public string mMonsterName = "";
		public string mAliasName = "";
		public int mX;
		public int mY;
	}
}
