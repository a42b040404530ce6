/// <summary>
/// One mount offered by the mount shop and what it needs.
/// </summary>
public class MountShopGood
{
	public int mPos;
	public int mMountDefID;
	public int mNeedType;
	public int mParam1;
	public int mParam2;
	public string mDesp = "";
}
