namespace InterMsg
{
	/// <summary>
	/// The static data of one skill level: from the server (skill_id, spell_def, spell) or from
	/// the skill table (the other fields).
	/// </summary>
	public class InterSkillDef
	{
		public int skill_id;
		public int skill_Lv;
		public int skill_Type;			// 1 active, else passive
		public int skill_CD;
		public string skillName = "";
		public string desp = "";
		public int skillCost;
		public int skillNeedLv;
		public int skillNeedItem;		// the skill book item
		public int spell_def;
		public int spell;
	}
}
