using System.Collections.Generic;

/// <summary>
/// One page of the mount shop (InterCharacter.mMountShopInfoDic, keyed by mPage).
/// </summary>
public class MountShopInfo
{
	public int mPage;
	public int size;
	public List<MountShopGood> goodList = new List<MountShopGood>();
}
