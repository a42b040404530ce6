namespace InterMsg
{
	/// <summary>
	/// An npc shown on the mini-map.
	/// </summary>
	public class InterMapMiniNpc
	{
		public string mMapID = "";
		public string mNpcName = "";
		public string mAliasName = "";
		public int mX;
		public int mY;
	}
}
