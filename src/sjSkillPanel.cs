/*
 * Lists the slave's skills as a grid of sjskillitem entries and shows details for the selected
 * one: name, current and next level, type, description, icon, the grade and level needed for the
 * next level, and the auto-use toggle. InitSkills builds the entries once in Start and
 * auto-selects the first one. Skill_Click fills the detail area and records selectSkillID. Grade
 * or level change messages and message 16435 re-initialise entries, and they refresh the details
 * when the change touches the selected skill.
 */
using UnityEngine;
using System.Collections.Generic;

public class sjSkillPanel : MonoBehaviour
{

    public UIGrid Grid;
    public GameObject skillPrefab;
    public Transform Select;
    public GameObject AutoButton;
    public GameObject Gou;

    public UITexture nowIcon;
    public UILabel nowLevel;
    public UILabel nowName;
    public UILabel nowType;
    public UILabel nowDesp;
    public UITexture nextIcon;
    public UILabel nextName;
    public GameObject nextLevelObj;
    public UILabel nextLevel;
    public UILabel needLevel;
    public GameObject maxObj;
    public UILabel nextDesp;

    public Shader shader;
    public Texture2D mask;

    /// <summary>
    /// Id of the skill shown in the detail area. It is 0 until a skill is first selected, and it is
    /// set only for an active skill that has a definition.
    /// </summary>
    private int selectSkillID;

    /// <summary>
    /// Entries keyed by skill id. InitSkills fills it once, and the change handlers use it to find
    /// the entry to refresh.
    /// </summary>
    private Dictionary<int, sjskillitem> skillObjs = new Dictionary<int, sjskillitem>();

    private void Awake()
    {
        AFEngine.MsgDispatch.AddListener("wuhun_GradeChange", wuhun_GradeLevelChange);   //武魂升阶
        AFEngine.MsgDispatch.AddListener("wuhun_LevelChange", wuhun_GradeLevelChange);   //武魂升级
        // OnDestroy must remove every listener with the same key. 16435 is registered as an object
        // key, and its payload is read as a skill id.
        AFEngine.MsgDispatch.AddListener((object)16435, S_C_Slave_Skill_Change_Ntfy);
    }
    void Start()
    {
        InitSkills();
    }

    private void OnDestroy()
    {
        AFEngine.MsgDispatch.RemoveListener("wuhun_GradeChange", wuhun_GradeLevelChange);
        AFEngine.MsgDispatch.RemoveListener("wuhun_LevelChange", wuhun_GradeLevelChange);
        AFEngine.MsgDispatch.RemoveListener((object)16435, S_C_Slave_Skill_Change_Ntfy);
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void InitSkills()
    {
        // With no skill data nothing is built, and the change handlers then find no entries to
        // refresh.
        if (SlaveSkill.skillDic == null || SlaveSkill.skillDic.Count == 0)
        {
            return;
        }

        List<int> keyList = new List<int>(SlaveSkill.skillDic.Keys);
        //对武魂技能按ID顺序进行排序
        keyList.Sort((int a, int b) =>
        {
            // Sorts ids in ascending order, so the first grid entry and the default selection are
            // the lowest id.
            return a - b;
        });


        for (int i = 0; i < keyList.Count; i++)
        {
            int key = keyList[i];
            GameObject go = GameObject.Instantiate(skillPrefab, Grid.transform) as GameObject;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            sjskillitem skillItem = go.GetComponent<sjskillitem>();
            // LoadDone is passed in so each entry's icon loads through the masked-material path in
            // LoadDone.
            skillItem.Init(key, LoadDone);
            skillObjs.Add(key, skillItem);
            UIEventListener.Get(go).onClick = Skill_Click;
            if (i == 0)
            {
                // Only the first entry is auto-clicked. If that skill is not yet active, the click
                // shows an alert with its unlock tip instead of details.
                Skill_Click(go);
            }
        }
        Grid.repositionNow = true;
    }

    /// <summary>
    /// 武魂升阶，升级回调
    /// </summary>
    /// <param name="param"></param>
    private void wuhun_GradeLevelChange(object param)
    {
        foreach (var item in skillObjs)
        {
            // Passing a null callback re-reads the level and text without reloading the icon.
            item.Value.Init(item.Key, null);
            if (selectSkillID == item.Key)
            {
                Skill_Click(item.Value.gameObject);
            }
        }
    }

    private void S_C_Slave_Skill_Change_Ntfy(object param)
    {
        // The notification payload is the skill id; ids without an entry are ignored.
        int skillId = (int)param;
        sjskillitem item;
        if (skillObjs.TryGetValue(skillId, out item))
        {
            item.Init(skillId, null);

            if (selectSkillID == skillId)
            {
                Skill_Click(item.gameObject);
            }
        }
    }

    private void Skill_Click(GameObject go)
    {
        sjskillitem skill = go.GetComponent<sjskillitem>();
        // A locked skill only shows its tip text as an alert, and the selection and details stay
        // unchanged.
        if (!skill.isActivity)
        {
            Global.Alert(skill.Tip.text);
            return;
        }
        GameObjectExpand.AFShow(Select.gameObject);
        Select.position = go.transform.position;

        if (skill.def == null) return;

        // The auto-use button appears only for type 1 (active) skills, and Gou is shown when the
        // stored autoUse value is non-zero.
        if (skill.def.skill_Type == 1)
        {
            GameObjectExpand.AFShow(AutoButton);
            int param = SlaveSkill.GetSkillParam(skill.def.skill_id, "autoUse");
            if (param == 0)
            {
                GameObjectExpand.AFHide(Gou);
            }
            else
            {
                GameObjectExpand.AFShow(Gou);
            }
        }
        else
        {
            GameObjectExpand.AFHide(AutoButton);
        }

        this.nowName.text = this.nextName.text = skill.def.skillName;

        int level = SlaveSkill.GetSkillParam(skill.def.skill_id, "level");
        this.nowLevel.text = "Lv." + level;
        this.nextLevel.text = "Lv." + (level + 1);

        Dictionary<int, JsonData> dic; JsonData jd;
        // The requirement is encoded as grade*100+level: 305 gives grade 3 plus "5级", while 300
        // shows only the grade. If there is no level+1 entry, needLevel keeps its earlier text and
        // maxObj is shown instead.
        if (SlaveSkill.skillDic.TryGetValue(skill.def.skill_id, out dic) && dic.TryGetValue(level + 1, out jd))
        {
            int nextGate = AFJsonUtil.GetInt(jd, "level", 0);
            int grade = nextGate / 100;
            int lv = nextGate % 100;
            string c = SQCtrl.Instance.GradeNumtoCN(grade) + "阶";
            if (lv > 0)
            {
                c = c + lv + "级";
            }
            needLevel.text = c;
        }

        this.nowType.text = skill.def.skill_Type == 1 ? "[00FF00]主动[-]" : "[FF0000]被动[-]";
        this.nowDesp.text = skill.def.desp;
        var nextDef = SkillParam.GetInterSkillDef(skill.def.skill_id, level + 1);
        if (nextDef != null)
        {
            this.nextDesp.text = nextDef.desp;
        }
        // Icons reload only when the selection changes, so refreshing the same skill keeps its
        // current materials.
        if (selectSkillID == 0 || selectSkillID != skill.def.skill_id)
        {
            selectSkillID = skill.def.skill_id;
            string nowIconPath = "data/s/skill" + selectSkillID + ".jpg";
            Global.netload.LoadData(nowIconPath, LoadDone, nowIcon,true);
            Global.netload.LoadData(nowIconPath, LoadDone, nextIcon, true);
        }

        // sjskillitem.Init sets isMaxLevel when the skill data has no entry for level+1.
        if (skill.isMaxLevel)
        {
            GameObjectExpand.AFHide(nextLevelObj);
            GameObjectExpand.AFShow(maxObj);
        }
        else
        {
            GameObjectExpand.AFHide(maxObj);
            GameObjectExpand.AFShow(nextLevelObj);
        }
    }


    /// <summary>
    /// 请求自动使用
    /// </summary>
    /// <param name="go"></param>
    private void Auto_Click(GameObject go)
    {
        if (Global.mInterClient)
        {
            // Flips the stored autoUse value (0 requests 1, any other value requests 0) and sends
            // the request for selectSkillID.
            int flag = SlaveSkill.GetSkillParam(selectSkillID, "autoUse");

            if (flag == 0)
            {
                flag = 1;
            }
            else
            {
                flag = 0;
            }
            Global.mInterClient.Slave_Operator_Skill_Req(selectSkillID, (short)flag);
        }
    }

    private void LoadDone(object retValue, object param)
    {
        // param is the UITexture passed as the third argument of LoadData. Each load creates a new
        // material that combines the loaded image with the mask texture through the shader's _Mask
        // property.
        if (retValue != null && param != null)
        {
            byte[] bytes = (byte[])retValue;
            UITexture TargetTex = (UITexture)param;

            Material mat = new Material(shader);
            mat.mainTexture = Global.byte2texture(bytes);
            mat.SetTexture("_Mask", mask);
            TargetTex.material = mat;
        }
    }

}
