/// <summary>
/// A bag grid cell. Item.TYPE holds the item type codes that an item definition's mItemType
/// carries; 30 is the rune, as ItemUtil.GetItemTypeName names it.
/// </summary>
public class Griditem
{
	public class Item
	{
		public enum TYPE
		{
			SJ_RUNE = 30,
		}
	}
}
