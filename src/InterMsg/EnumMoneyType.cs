namespace InterMsg
{
	public enum EnumMoneyType
	{
	}
}
