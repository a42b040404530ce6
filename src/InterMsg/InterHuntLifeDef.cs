namespace InterMsg
{
	/// <summary>
	/// The static data of one hunt-life item: its chance and the attributes it gives.
	/// </summary>
	public class InterHuntLifeDef
	{
		public int huntlifeid;
		public string huntname = "";
		public int prob;
		public int dc;
		public int dcmax;
		public int mc;
		public int mcmax;
		public int sc;
		public int scmax;
		public int ac;
		public int acmax;
		public int mac;
		public int macmax;
		public int hp;
		public int mp;
		public int accuracy;
		public int dodge;
		public int luck;
		public int critrate;
		public int antimagic;
	}
}
