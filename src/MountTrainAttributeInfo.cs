/// <summary>
/// The attributes of one mount training level for one job (job 0 applies to every job).
/// </summary>
public class MountTrainAttributeInfo
{
	public int mJob;
	public int mLevel;
	public int mHpMax;
	public int mMpMax;
	public int mAC;
	public int mACMax;
	public int mMAC;
	public int mMACMax;
	public int mDC;
	public int mDCMax;
	public int mMC;
	public int mMCMax;
	public int mSC;
	public int mSCMax;
	public int mAccuracy;
	public int mDodge;
	public int mCritRate;
	public int mLuckyValue;
	public int mPower;
}
