/// <summary>
/// The character's mount training state and the mount ridden (0 for none).
/// </summary>
public class MountSystem
{
	public int mActivatedMount;		// mount def id
	public int mLevel;
	public int mNowExp;
	public int mNextExp;
}
