/// <summary>
/// A mount the character owns (InterCharacter.mMountDic, keyed by mMountDefID).
/// </summary>
public class InterMount
{
	public int mMountDefID;
	public int mMountFlag;
	public int mCreateTime;
	public int mExpireTime;
}
