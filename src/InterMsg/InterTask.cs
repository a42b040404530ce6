namespace InterMsg
{
	/// <summary>
	/// A task of the main character (InterCharacter.mTasks, keyed by mTaskID).
	/// </summary>
	public class InterTask
	{
		public int mTaskID;
		public int mFlags;
		public int mState;
		public int mParam_1;
		public int mParam_2;
		public int mParam_3;
		public int mParam_4;
		public string mName = "";
		public string mShortDesp = "";
		public int mDespState;
		public string mDesp = "";
	}
}
