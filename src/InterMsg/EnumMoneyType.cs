namespace InterMsg
{
	/// <summary>
	/// Currency kinds of prices (InterGoods.price_type and the shop messages).
	/// </summary>
	public enum EnumMoneyType
	{
		GAMEMONEY_GOLD38U8 = 0,			// gold
		GAMEMONEY_SILVER38U7 = 1,		// silver
		GAMEMONEY_GOLD38U8_BIND = 7,	// bound gold
		VCOIN35U29 = 8,					// ingots
		VCOIN35U29_BIND = 9,			// bound ingots
	}
}
