namespace InterMsg
{
	/// <summary>
	/// A skill the main character has learned (InterCharacter.mSkills, keyed by mTypeID).
	/// </summary>
	public class InterSkill
	{
		public int mTypeID;
		public int mLevel;
		public int mExp;
		public int mParam1;
		public int misactive;
		public int power_add;
	}
}
