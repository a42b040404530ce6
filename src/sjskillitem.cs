/*
 * Fills one skill grid cell from the slave skill data: name and level, whether the current grade
 * and level unlock the skill, the auto-use state for active skills, and either the next level's
 * requirement or a max-level note. isActivity and isMaxLevel are written here, and sjSkillPanel
 * reads them when the cell is clicked. The icon is requested only when a callback is given and
 * Icon has no material yet.
 */
using UnityEngine;
using System.Collections.Generic;

public class sjskillitem : MonoBehaviour {

    public GameObject BG;
    public UITexture Icon;
    public UILabel Name;
    public UILabel Level;
    public GameObject autoObj;
    public UILabel Auto;
    public UILabel Tip;

    public InterMsg.InterSkillDef def;
    [HideInInspector]
    public bool isActivity;
    [HideInInspector]
    public bool isMaxLevel;

    public void Init(int id, AFEngine.LoadCallback callBack)
    {
        
        // The GameObject is renamed to the skill id on every call.
        this.name = id.ToString();

        // The flags are reset first, so a missing definition or missing level data leaves the
        // skill treated as locked and not at max level.
        this.isActivity = false;
        this.isMaxLevel = false;

        int level = SlaveSkill.GetSkillParam(id, "level");
        def = SkillParam.GetInterSkillDef(id, level);
        if (def == null)
        {
            Debug.LogError("技能 " + id + " 读不到配置");
            return;
        }
        Name.text = def.skillName;
        Level.text = "Lv." + level;

        Dictionary<int, JsonData> useSkilldic;

        if (SlaveSkill.skillDic.TryGetValue(id, out useSkilldic))
        {
            JsonData jd;
            if (useSkilldic.TryGetValue(level, out jd))
            {
                JsonData nextJd;
                int nextGate = AFJsonUtil.GetInt(jd, "level", 0);
      
                // Both sides use grade*100+level. For example, grade 2 level 8 is 208, which is
                // below a requirement of 305, so the skill stays locked with a tip asking for
                // grade 3 level 5.
                if ((SQCtrl.Instance.whGrade * 100 + SQCtrl.Instance.whLevel) < nextGate)
                { 
                    int grade = nextGate / 100;
                    int lv = nextGate % 100;
                    if (lv > 0)
                    {
                       Tip.text = "[FF0000]激活需要武魂" + SQCtrl.Instance.GradeNumtoCN(grade) + "阶" + lv + "级[-]";
                    }
                    else
                    {
                       Tip.text = "[FF0000]激活需要武魂" + SQCtrl.Instance.GradeNumtoCN(grade) + "阶[-]";
                    }
                    GameObjectExpand.AFHide(autoObj);
                }
                else
                {
                    isActivity = true;
                    if (def.skill_Type == 1)
                    {
                        GameObjectExpand.AFShow(autoObj);
                        int param = SlaveSkill.GetSkillParam(id, "autoUse");
                        // The auto-use label reads off for an autoUse value of 0 and on for any
                        // other value.
                        Auto.text = param == 0 ? "[9A8C7D]关闭[-]" : "[00FF00]开启[-]";
                    }
                    else
                    {
                        GameObjectExpand.AFHide(autoObj);
                    }
                    // A missing entry for level+1 marks the skill as max level, which sjSkillPanel
                    // uses to swap the next-level panel for maxObj.
                    if (useSkilldic.TryGetValue(level + 1, out nextJd))
                    {
                        int nextGrade = AFJsonUtil.GetInt(nextJd, "level", 0);
                        int nextGrade_Grade = nextGrade / 100;
                        int nextGrade_Lv = nextGrade % 100;
                        if (nextGrade_Lv > 0)
                        {
                            Tip.text = "[00FF00]下级需要武魂[-][FF0000]" + SQCtrl.Instance.GradeNumtoCN(nextGrade_Grade) + "阶" + nextGrade_Lv + "级[-]";
                        }
                        else
                        {
                            Tip.text = "[00FF00]下级需要武魂[-][FF0000]" + SQCtrl.Instance.GradeNumtoCN(nextGrade_Grade) + "阶[-]";
                        }
                    }
                    else
                    {
                        isMaxLevel = true;
                        Tip.text = "[9ABC7D]已满级[-]";
                    }
                }
            }
        }
        // Refresh calls pass a null callback, and Icon is skipped once it has a material, so
        // refreshes do not reload the icon.
        if (Icon.material == null && callBack != null)
        {
            Global.netload.LoadData("data/s/skill" + id + ".jpg", callBack, Icon,true);
        }
       
    }




}
