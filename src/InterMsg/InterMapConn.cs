namespace InterMsg
{
	/// <summary>
	/// A map connection: stepping within mSize of (mFromX, mFromY) on mMapID leads to
	/// (mDesX, mDesY) on mDesMapID.
	/// </summary>
	public class InterMapConn
	{
		public string mMapID = "";
		public string mDesMapID = "";
		public string mDesMapName = "";
		public int mFromX;
		public int mFromY;
		public int mDesX;
		public int mDesY;
		public int mSize;
	}
}
