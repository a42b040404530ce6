/*
 * Plain holder for another role's name, id, level, job, gender and online flag.
 */
namespace InterMsg
{
	public class InterChar
	{
		public string mName;
		public long mRoleID;
		public int mLevel;
		public int mJob;
		public int mGender;
		public int mOnline;
		public InterChar()
		{
		}
	};//添加好友时的角色信息
}
