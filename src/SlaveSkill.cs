/*
 * Holds the skill config rows for the local job and answers queries about the main character's
 * slave skills. InitSkill rebuilds skillDic from the wuhun_skill_config JSON. The other methods
 * read each skill's parameter dictionary from Global.mInterClient.mMainCharacter.mSlaveSkills.
 */
using UnityEngine;
using System.Collections.Generic;
using InterMsg;

public class SlaveSkill {

    /// <summary>
    /// Maps skill ID to a map from skill level to config row, holding only rows whose job equals
    /// SQCtrl.Instance.nJob.
    /// </summary>
    public static Dictionary<int, Dictionary<int, JsonData>> skillDic =
        new Dictionary<int, Dictionary<int, JsonData>>();

    public static void InitSkill()
    {
        // Cleared first, so a repeated call rebuilds the data instead of adding to it.
        skillDic.Clear();
        JsonData json = AFJsonUtil.GetJson("wuhun_skill_config");
        for (int i=0;i<json.Count;i++)
        {
            JsonData data = json[i];
            int jobId = AFJsonUtil.GetInt(data,"job");
            //只保存本职业的技能数据
            if(jobId!= SQCtrl.Instance.nJob)
                continue;

            int skillId = AFJsonUtil.GetInt(data, "skillid");
            int skillLevel = AFJsonUtil.GetInt(data, "skill_level");
            Dictionary<int,JsonData> skillData = null;
            if(!skillDic.TryGetValue(skillId,out skillData))
            {
                skillData = new Dictionary<int, JsonData>();
            }
            // Add throws on a second row with the same skill ID and level.
            skillData.Add(skillLevel,data);
            skillDic[skillId] = skillData;
        }
    }

    public static Dictionary<string, int> skillParam(int id)
    {
        object val;
        if (Global.mInterClient != null && Global.mInterClient.mMainCharacter != null && Global.mInterClient.mMainCharacter.mSlaveSkills != null && Global.mInterClient.mMainCharacter.mSlaveSkills.TryGetValue(id, out val))
        {
            // Null is also returned when the entry is not a Dictionary<string, int>, since "as"
            // yields null.
            return val as Dictionary<string, int>;
        }
        return null;
    }


    public static bool isActivity(int id)
    {
        return skillParam(id) != null;
    }

    public static int GetSkillParam(int id, string key)
    {
        Dictionary<string, int> p = skillParam(id);
        if (p != null)
            return p[key];
        // A skill with an entry returns p[key], which throws if the key is absent. A skill without
        // one defaults to 1 for "level" and "autoUse" and to 0 otherwise.
        if (key == "level" || key == "autoUse")
            return 1;
        return 0;
    }

    public static void GetZXCSkillCD(int skillID,ref int cd)
    {
        object val;
        if (Global.mInterClient != null && Global.mInterClient.mMainCharacter != null
            && Global.mInterClient.mMainCharacter.mSlaveSkills != null
            && Global.mInterClient.mMainCharacter.mSlaveSkills.TryGetValue(skillID, out val))
        {
            var dof = val as Dictionary<string, int>;
            if (dof.ContainsKey("cd"))
            {
               // Integer division by 1000, so 2500 gives 2; the float overload gives 2.5. cd stays
               // unchanged when the skill or the key is missing.
               cd = dof["cd"] / 1000;
            }
        }
    }
    public static void GetZXCSkillCD(int skillID, ref float CD)
    {
        object val;
        if (Global.mInterClient != null && Global.mInterClient.mMainCharacter != null 
            && Global.mInterClient.mMainCharacter.mSlaveSkills != null
            && Global.mInterClient.mMainCharacter.mSlaveSkills.TryGetValue(skillID, out val))
        {
            var dof = val as Dictionary<string, int>;
            if (dof.ContainsKey("cd"))
            {
                int tmpV = dof["cd"];
                CD = (tmpV / 1000f); 
            }
        }
    }

}
