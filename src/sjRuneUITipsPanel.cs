/*
 * Shows a tooltip for a rune-type item. ShowRunTip asks EquipUtil.GetDesp for the item definition
 * and passes the experience list along with the request. GetDespCallback then opens the mask and
 * tip box and fills in the icon, name, quality, level requirement, current bonus, next-level and
 * max-level bonuses, and the experience bar. Rune values come from sjRunePanel.GetRuneAtt, whose
 * "next_id" attribute links each rune level to the next one. Clicking the mask closes the tip.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using InterMsg;
using AFEngine;

public class sjRuneUITipsPanel : MonoBehaviour {

    //属性遮罩
    public UIEventTrigger m_mask;
        
    public GameObject m_resonanceTip;
    public UILabel m_resonanceTipTitle;
    public UILabel m_resonanceTipText0;
    public UILabel m_resonanceTipText1;
    public GameObject m_resonanceMaxTip;
    //魂石提示框
    public GameObject m_gemTip;
    public UITexture m_gemTip_Icon;
    public UISprite m_gemTip_Quality;
    public GameObject m_gemTip_IconLoading;
    public UILabel m_gemTip_Name;
    public UILabel m_gemTip_Type;
    public UILabel m_gemTip_Level;
    public UILabel m_gemTip_Desc;
    public UIProgressBar m_gemTip_Exp;
    public UILabel m_gemTip_ExpText;
    //魂石tips属性
    public UILabel m_item_content;

    static EventDelegate.Callback tm;

    private string ZeroSuitText = "[ff8400]当前共鸣阶数：[-]0\n[ff8400]激活条件：[-]魂石总等级达到0级\n[ff8400]属性加成[-]\n[beb3a7]{0}：[-]0-0\n[beb3a7]物理防御：[-]0-0\n[beb3a7]魔法防御：[-]0-0\n[beb3a7]生　　命：[-]0";

    void Awake()
    {
        // A click anywhere on the mask hides the tip boxes through Close, and pressing it plays
        // the open/close sound.
        m_mask.onClick.Add(new EventDelegate(this.Close));
        m_mask.onPress.Add(new EventDelegate(Global.OpenCloseSound));
    }

    /// <summary>
    /// 组件物品TIPS
    /// </summary>
    public void ShowRunTip(int typeId, List<float> Exp)
    {
        // Exp travels as the callback parameter. GetDespCallback casts it back to List<float> and
        // reads index 0 as the current experience and index 1 as the required experience, so the
        // list needs at least two entries.
        EquipUtil.GetDesp(typeId, GetDespCallback, Exp);
    }

    /// <summary>
    /// 设置组件物品提示
    /// </summary>
    void GetDespCallback(InterItemDef itemDef, object param)
    {
        m_mask.gameObject.SetActive(true);
        m_gemTip.gameObject.SetActive(true);

        {// 魂石
            // The icon loads asynchronously, and SetIcon hides the loading marker only once the
            // bytes arrive.
            SetIcon(ToolsID2String.tran(itemDef.mIconID));
            m_gemTip_Name.text = Global.GetNameColor(itemDef.mQuality) + itemDef.mName;
            m_gemTip_Quality.spriteName = "eq" + itemDef.mQuality;
            m_gemTip_Type.text = ItemUtil.GetItemTypeName(itemDef.mItemType);
            if (itemDef.mNeedParam > 0)
            {
                // The level is red when the main character is below the requirement and green
                // otherwise; for example, a requirement of 40 at character level 35 shows
                // "[ff0000]40级[-]".
                string levelColor = Global.mInterClient.mMainCharacter.mLevel < itemDef.mNeedParam ? "[ff0000]" : "[00ff00]";
                m_gemTip_Level.text = string.Format("{0}{1}级[-]",levelColor, itemDef.mNeedParam);
            }
            else
            {
                m_gemTip_Level.text = "[00ff00]不限[-]";
            }

            SetDesc_1(itemDef.mTypeID);
            List<float> aExp = (List<float>)param;
            var next = sjRunePanel.GetRuneAtt(itemDef.mTypeID, "next_id");
            // next is the immediate next level id and the third argument is the last id in the
            // chain; both are 0 when the rune has no further level.
            SetDesc(itemDef.mTypeID, (int)next, GetNextAndMax(itemDef.mTypeID));

            {//显示当前经验
                // For example, 30 of 120 experience fills the bar to 0.25 and shows "30/120".
                m_gemTip_Exp.value = aExp[0] / aExp[1];
                m_gemTip_ExpText.text = string.Format("{0}/{1}", aExp[0], aExp[1]);
            }
        }
    }

    /// <summary>
    /// Walks the next_id chain from curid and returns the last non-zero id it reaches, which is the
    /// top level. For 101→102→103→0 it returns 103; when curid has no next level it returns 0.
    /// </summary>
    int GetNextAndMax(int curid)
    {
        float next = sjRunePanel.GetRuneAtt(curid, "next_id");
        float max = 0;
        float nextid = next;
        while (true)
        {
            if (nextid != 0)
            {
                max = nextid;
                nextid = sjRunePanel.GetRuneAtt((int)nextid, "next_id");
            }
            else
            {
                return (int)max;
            }
        }
    }

    void SetDesc_1(int nId)
    {
        // Shows the type name followed by the rune's value from GetRuneAtt with an empty attribute
        // key, as a percentage.
        m_item_content.text = sjRunePanel.GetGemTypeName(nId,0)+sjRunePanel.GetRuneAtt(nId, "") + "%";
    }

    void SetDesc(int cur, int next, int max)
    {
        m_gemTip_Desc.text = GetDesc(cur, next , max);    
    }

    /// <summary>
    /// Each line is written only when its id is non-zero. A max-level rune therefore gets an empty
    /// description, and a rune one step below max shows the same id on both lines.
    /// </summary>
    string GetDesc(int cur, int next, int max)
    {
        StringBuilder builder = new StringBuilder();
        if (next != 0)
        {
            // Format slot {2}, the wording taken from the current rune's type, is placed before
            // {1}, the value; for example, a value of 5 reads "合击技能效果提高5%".
            builder.AppendFormat("[beb3a7]{0}([00ff00]下级[-])：[-][ff8400]{2}{1}%[-]\n", sjRunePanel.GetRuneLevelName(next), sjRunePanel.GetRuneAtt(next, ""), GetProperty(cur));
        }

        if (max != 0)
        {
            builder.AppendFormat("[beb3a7]{0}([ffd800]满级[-])：[-][ff8400]{2}{1}%[-]", sjRunePanel.GetRuneLevelName(max), sjRunePanel.GetRuneAtt(max, ""), GetProperty(cur));
        }

        return builder.ToString();
    }

    string GetProperty(int nId)
    {
        // Types 1 to 5 share one wording and type 6 has another; any other type yields an empty
        // string, leaving only the number.
        switch ((int)sjRunePanel.GetRuneAtt(nId, "type"))
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5: return "合击技能效果提高";
            case 6: return "合击技能冷却时间缩短";
        }
        return string.Empty;
    }

    void SetIcon(string iconId)
    {
        string strIconPath = "data/i/" + iconId + ".png";
        // The load callback treats result as the file's bytes and converts them to a texture
        // before hiding the loading marker.
        Global.netload.LoadData(strIconPath, delegate(object result, object p) 
        {
            byte[] bytes = (byte[])result;
            Texture2D texture = Global.byte2texture(bytes);
            m_gemTip_Icon.mainTexture = texture;
            m_gemTip_IconLoading.gameObject.SetActive(false);
        }, null);
    }

    public void Close()
    {
        // The resonance tip is hidden along with the gem tip, so one call clears whichever box is
        // open.
        m_mask.gameObject.SetActive(false);
        m_gemTip.gameObject.SetActive(false);
        m_resonanceTip.gameObject.SetActive(false);
    }
}
