namespace InterMsg
{
	/// <summary>
	/// A safe area of a map: the cells within mSize of (mX, mY).
	/// </summary>
	public class InterMapSafeArea
	{
		public string mMapID = "";
		public int mX;
		public int mY;
		public int mSize;
	}
}
