namespace InterMsg
{
	/// <summary>
	/// One goods entry of a shop (npc shop or guild store).
	/// </summary>
	public class InterGoods
	{
		public int pos;
		public int good_id;
		public int type_id;
		public int number;
		public int price;
		public int oldprice;
		public int price_type;		// EnumMoneyType
		public int limit_type;
		public int limit_param;
		public int need_param;
	}
}
