/*
 * Holds static skill configuration shared across the UI: a built-in table of per-skill numbers
 * plus dictionaries filled from two JSON text assets under Resources. Init first reads magicdef
 * for cooldowns and auto-play flags, preferring values saved per character in PlayerPrefs, then
 * clears and rebuilds the level definitions from skill_level. GetInterSkillDef serves those
 * definitions by skill id and a level from 1 to 3, returning null when absent.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Skill.StartSkill reads columns 0, 2, 5 and 6 of data and skips rows for other jobs.
/// </summary>
public class SkillParam {

    /* 1主动技能，0被动技能 */
    /* 技能id，技能类型，cd时间，cd魔法，技能每一级升级需要的经验，初始魔法，升级魔法*/
	public static int[,] data=
	{
		{109,0,10,0,5,0,0}, //情锁
		{102,1,0,12,0,0,0},//戳抖
		{101,1,0,8,0,0,0},//跳斩
		{103,0,0,3,3,0,0},//刺
		{104,0,0,18,4,5,3},//斩
		{105,0,3,30,4,15,0},//虚空旋风
		{106,0,10,-1,5,20,5},//交斩
		{107,0,10,45,4,0,0},//追影

        {415,0,10,0,5,0,0},//情锁
        {401,0,0,3,2,4,4},//乱发
        {405,0,0,12,4,4,5},//飞腿
        {411,0,0,54,4,16,0},//乱砍
		
		{402,0,8,8,0,80,0},//追风
        {412,0,0,35,0,180,30},//击落
        {409,0,0,45,3,60,25},//黯碎
		{414,0,0,-1,5,100,40},//发虚

		{515,0,10,0,5,0,0},//情锁
		{503,0,0,28,3,15,0},//三连拳
		{504,0,0,3,3,4,5},//腿劈
        {505,0,0,12,4,20,20},//拳撞
		{514,0,0,-1,5,20,10},//破舍
		
		{502,1,0,8,0,0,0},//震击
        {512,0,0,48,0,60,10},//震斩
        {509,0,0,45,0,40,0},//雷暴
		{507,0,0,50,0,60,0},//虚拳
		};
		
	/// <summary>
	/// Each list holds one skill's definitions in level order, with index 0 as level 1.
	/// </summary>
	public static Dictionary<int,List<InterMsg.InterSkillDef>> skillDefDesp = new Dictionary<int, List<InterMsg.InterSkillDef>>();
	public static Dictionary<string, string> SkillName = new Dictionary<string, string>();
	
	private static bool Initflag = false;
    public static Dictionary<int,float> skillCD = new Dictionary<int,float> ();
    /// <summary>
    /// Skill reads and toggles states 1 and 2 here by direct indexing on skill id.
    /// </summary>
    public static Dictionary <int,int>  skillAutoPlay = new Dictionary <int ,int>();
    /// <summary>
    /// Maps an upgrade item id to the first skill id found needing it.
    /// </summary>
    public static Dictionary<int, int> skillItem2SkillID = new Dictionary<int, int>();

    public static void Init()
    {
        if (Initflag == true)
        {
            return;
        }
        ParamSkillCDJson();
        // Cleared before reparsing because ParseSkillLevelJson uses Add, which throws on a key
        // already present.
        skillDefDesp.Clear();
        ParseSkillLevelJson();

    }

	

    public static void ParamSkillCDJson()
    {
        int auto = 0;
        string name = string.Empty;

        // magicdef must be a JSON array of entries with MagicID, cooldown and autoplay.
        // Global.mInterClient.mMainCharacter must already exist, since its name forms the
        // PlayerPrefs key.
        TextAsset configText = Resources.Load("Skill/magicdef", typeof(TextAsset)) as TextAsset;
        JsonData dataList = JsonMapper.ToObject(configText.text);
        int count = dataList.Count;
        for (int i = 0; i < count; i++)
        {
            JsonData data = dataList[i];
            int skillId = int.Parse(data["MagicID"].ToString());
            float cd = float.Parse(data["cooldown"].ToString());
            if (skillId == 109 || skillId == 415 || skillId == 515)
            {
            	SlaveSkill.GetZXCSkillCD(skillId,ref cd);	
            }

            name = skillId.ToString();

            // A saved per-character choice, written by Skill.AutoPlaySkill under this key,
            // overrides the JSON default.
            if (PlayerPrefs.HasKey(name + Global.mInterClient.mMainCharacter.mName))
            {
                auto = PlayerPrefs.GetInt(name + Global.mInterClient.mMainCharacter.mName);
            }
            else
            {
                auto = int.Parse(data["autoplay"].ToString());
            }

            // The indexer adds missing keys and replaces existing ones, so only the very first
            // insert uses Add.
            if (skillCD.Count <= 0)
            {
                skillCD.Add(skillId, cd);
            }
            else
            {
                skillCD[skillId] = cd;
            }

            if (skillAutoPlay.Count <= 0)
            {
                skillAutoPlay.Add(skillId, auto);
            }
            else
            {
                skillAutoPlay[skillId] = auto;
            }
        }
    }

    public static void ParseSkillLevelJson()
    {
        TextAsset configText = Resources.Load("Skill/skill_level", typeof(TextAsset)) as TextAsset;
        JsonData dataList = JsonMapper.ToObject(configText.text);
        int count = dataList.Count;
        int startIndex = 0;
        string stringIndex;
        int skill_ID;
        List<InterMsg.InterSkillDef> interSkillArr = new List<InterMsg.InterSkillDef>();
        
        for (int i = startIndex; i < count; i++)
        {
            // Entries are fetched by the keys "1" to count, so skill_level keys must run
            // contiguously from "1".
            stringIndex = (i+1).ToString();
            JsonData data = (JsonData)dataList[stringIndex];
        
            InterMsg.InterSkillDef interSkill = new InterMsg.InterSkillDef();
            skill_ID = int.Parse(data["id"].ToString());
            interSkill.skill_id = skill_ID;
            interSkill.skill_Lv = int.Parse(data["level"].ToString());
            interSkill.skillName = data["name"].ToString();
            interSkill.skillCost = int.Parse(data["lvup_cost"].ToString());
            interSkill.skillNeedLv = int.Parse(data["need_player_lv"].ToString());
            interSkill.skill_Type = int.Parse(data["param3"].ToString());
            interSkill.skillNeedItem = int.Parse(data["item_id"].ToString());
            interSkill.desp = data["dec"].ToString();
            
            if(!skillItem2SkillID.ContainsKey(interSkill.skillNeedItem))
            {
            	skillItem2SkillID.Add(interSkill.skillNeedItem,skill_ID);
            }

            if (skill_ID == 201)
            {
                interSkill.skill_CD = int.Parse(data["param1"].ToString());
            }
     
            interSkillArr.Add(interSkill);

            // Consecutive rows are grouped. A group closes after three rows, or right after a row
            // for 109, 415, 515, 110, 416 or 516, and is stored under its last row's id. So one
            // skill's rows must be contiguous and in level order: rows 101 L1, 101 L2, 101 L3, 109
            // L1 give 101 → [L1, L2, L3] and 109 → [L1]. An unfinished group at the end is
            // dropped.
            if ((interSkillArr.Count >= 3) || skill_ID == 109 || skill_ID == 415 || skill_ID == 515 || skill_ID == 110 || skill_ID == 416 || skill_ID == 516)
            {
                skillDefDesp.Add(skill_ID, interSkillArr);
                interSkillArr = new List<InterMsg.InterSkillDef>();
            }
        }
    }
    
    /// <summary>
    /// 技能描述
    /// </summary>
    /// <param name="skill_id"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public static InterMsg.InterSkillDef GetInterSkillDef(int skill_id,int level)
    {
        if (skillDefDesp.ContainsKey(skill_id))
        {
            List<InterMsg.InterSkillDef> arr = skillDefDesp[skill_id];
            // The level must be 1-3 and present in the list: GetInterSkillDef(109, 2) returns null
            // when 109 has a single row.
            if (level > 0 && level <= 3 && arr.Count >= level)
            {
                return arr[level - 1];
            }
        }
        return null;
    }
}
