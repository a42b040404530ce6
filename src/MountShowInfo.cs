/// <summary>
/// The attributes the mounts add to the character, as shown on the mount panel.
/// </summary>
public class MountShowInfo
{
	public int mHp;
	public int mMp;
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
	public int mHPPres;
	public int mMPPres;
	public int mACPres;
	public int mMACPres;
	public int mCritRatePres;
	public int mPower;
}
