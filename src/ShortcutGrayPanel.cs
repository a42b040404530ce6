/*
 * Drives a shortcut-assignment panel. SetDetail parses a semicolon-separated string into eleven
 * five-field records and requests one icon load per texture slot. Each finished load returns
 * through LoadDone, which gives the slot a masked material. A pointing hand loops a slide-and-fade
 * hint in FixedUpdate, using the time field that Start resets. KuaijielanClick forwards the chosen
 * slot with targetid, flag and itempos to the rotary UI and then closes the panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AFEngine;

public class ShortcutGrayPanel : MonoBehaviour
{
    //用于高亮的shader
    public Shader Item_Shader;
    public Texture yuanMask;
    public Texture diamondMask;

    public UISprite handTip;


    public List<UITexture> skillTextures = new List<UITexture>();
    public List<UITexture> attackTextures = new List<UITexture>();
    public List<UITexture> quickButtonTextures = new List<UITexture>();
	/// <summary>
	/// Passed unchanged as the last argument of SetKuaijiejian; stays -1 unless set from outside.
	/// </summary>
	public int itempos = -1;
    void Start()
    {
        handTip.alpha = 0.7f;
        handTip.transform.localPosition = Vector3.zero;
        handTip.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
      
        time = 0;
        // With guide set, the hand is hidden, though FixedUpdate keeps moving it and advancing
        // time.
        if (guide)
        {
            handTip.gameObject.SetActive(false);
        }
    }

    public  float firstduration = 1.0f;
    public  float secondduratoin = 1.0f;

    /// <summary>
    /// Runs four phases by elapsed time: slide up-left while fading in and shrinking, hold for 0.3
    /// s, slide while fading out, then snap back. Inside FixedUpdate, Time.deltaTime equals
    /// fixedDeltaTime. So with firstduration 1.0, alpha rises from 0.7 to 1.0 and scale falls from
    /// 1.2 to 1.0; with both durations 1.0, a cycle lasts about 2.3 s.
    /// </summary>
    void FixedUpdate()
    {
        time += Time.fixedDeltaTime;
        if (time < firstduration)
        {
            handTip.transform.localPosition += new Vector3(-1.0f, 1.0f, 0) * speed * Time.fixedDeltaTime;
            float incrementAlpha = 0.3f / firstduration * Time.deltaTime;
            float incrementScale = 0.2f / firstduration * Time.deltaTime;
            handTip.transform.localScale -= Vector3.one * incrementScale;
            handTip.alpha += incrementAlpha;
        }
        else if (time < firstduration + 0.3f)
        {
            handTip.alpha = 1.0f;
            handTip.transform.localScale = Vector3.one;
        }
        else if (time < firstduration + 0.3f + secondduratoin)
        {
            handTip.transform.localPosition += new Vector3(-1.0f, 1.0f, 0) * speed * Time.fixedDeltaTime;
            float incrementAlpha = 0.3f / firstduration * Time.deltaTime;
            handTip.alpha -= incrementAlpha;
        }
        else
        {
            handTip.transform.localPosition = Vector3.zero;
            handTip.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            handTip.alpha = 0.7f;
            time = 0;
        }
    }

    public int targetid;
    public int flag;
    public float time;
    public float speed = 40;
    public Transform zhiyinbtn;
    public bool guide;

	//接收技能装备中对该面板的配置数据
	public void SetDetail(string detail)
	{
		if(string.IsNullOrEmpty(detail))
		{
			return;
		}
		// A short string, a non-numeric field or too few textures throws into the catch, which
		// only logs; loads already requested still complete. A full configuration needs at least
		// 55 fields.
		try
		{
			//每个字符串包含五种信息,用;隔开
			// 技能id;技能位置id;快捷栏位置id;技能等级图标id;技能道具消耗
			//skill_id;skill_pos;quick_pos;skilllv_icon_id;skill_point_cost;
			string[] eachDetail = detail.Split(';');
			
			int skill_icon_id;
			int skill_pos;int skill_id;
			
			//一级技能9个
			int i = 0;
			// Field 0 is passed as SetOneSkill's id, field 1 as its type code and field 3 as the
			// icon id; fields 2 and 4 are not read. Record 2, for example, reads indices 10, 11
			// and 13.
			for ( i = 0; i <= 8; i++ )
			{
				skill_pos = int.Parse(eachDetail[i*5]);
				skill_id = int.Parse(eachDetail[i*5+1]);
				skill_icon_id = int.Parse(eachDetail[i*5+3]);
				
				SetOneSkill(skillTextures[i],skill_pos,skill_id,skill_icon_id,diamondMask);
			}

			// Record 9 fills all three attack slots; record 10 fills all three quick-button slots
			// with the round mask.
			i = 9;
			skill_pos = int.Parse(eachDetail[i*5]);
			skill_id = int.Parse(eachDetail[i*5+1]);
			skill_icon_id = int.Parse(eachDetail[i*5+3]);
			SetOneSkill(attackTextures[0],skill_pos,skill_id,skill_icon_id,diamondMask);
			SetOneSkill(attackTextures[1],skill_pos,skill_id,skill_icon_id,diamondMask);
			SetOneSkill(attackTextures[2],skill_pos,skill_id,skill_icon_id,diamondMask);

			i = 10;
			skill_pos = int.Parse(eachDetail[i*5]);
			skill_id = int.Parse(eachDetail[i*5+1]);
			skill_icon_id = int.Parse(eachDetail[i*5+3]);
			SetOneSkill(quickButtonTextures[0],skill_pos,skill_id,skill_icon_id, yuanMask);
			SetOneSkill(quickButtonTextures[1],skill_pos,skill_id,skill_icon_id, yuanMask);
			SetOneSkill(quickButtonTextures[2],skill_pos,skill_id,skill_icon_id, yuanMask);

		}
		catch(Exception ex)
		{
			Debug.Log("equip skill failed:" + ex.Message);
		}
		
		
	}
	
	
	//设置载入的图片；
	private void SetOneSkill(UITexture skillTexture,int id,int type,int iconid,Texture maskTex)
	{
        LoadParam lp = new LoadParam();
        lp.texture = skillTexture;
        lp.maskTexture = maskTex;
        // 32807 loads a skill image named by id and 32805 an item icon named from iconid; any
        // other code requests nothing and the texture is left as it was.
        if (type == 32807)
        {
            int skill_id = id;
            string path = "data/s/skill" + skill_id + ".jpg";
            Global.netload.LoadData(path, new LoadCallback(LoadDone), lp, false, false);
           
        }
        else if (type == 32805)
        {
            string path = "data/i/" + ToolsID2String.tran(iconid) + ".png";
            Global.netload.LoadData(path, new LoadCallback(LoadDone), lp, false, false);
        }
	}

    private struct LoadParam
    {
        public UITexture texture;
        public Texture maskTexture;
    }
    
    /// <summary>
    /// A null payload or a failed conversion leaves the slot untouched.
    /// </summary>
    private void LoadDone(object retValue, object param)
    {
        byte[] icon = (byte[])retValue;
        LoadParam lp = (LoadParam)param;
        if (icon != null )
        {
            Texture tt = Global.byte2texture(icon);
            if (tt != null)
            {
                SetSkillTexture(lp.texture,tt,lp.maskTexture);
            }
        }
    }
    
    private void SetSkillTexture(UITexture uiTexture ,Texture icon,Texture maskTexture)
    {
        // One material per icon, so slots sharing Item_Shader can show different main and mask
        // textures.
        Material m = new Material(Item_Shader);
        m.mainTexture = icon;
        m.SetTexture("_Mask", maskTexture);
        uiTexture.material = m;
    }

	public void KuaijielanClick(string str)
	{
		// int.Parse throws on non-numeric text.
		int pos = int.Parse(str);
		
		// Slot 10 is refused while flag is 1 and the panel stays open; slots 0-9, or slot 10 with
		// any other flag, are assigned and the panel closes. Any other number closes the panel
		// without assigning.
		if(0 <= pos && 10 >=pos)
		{
            if (pos == 10 && flag == 1)
            {
                Global.Alert("该快捷栏只能设置物品");
            }
            else
            {
                Global.uiMsgReceive.Rotary.SetKuaijiejian(targetid, pos, flag, itempos);
                GameObject.Destroy(this.gameObject);
            }
		}
		else
		{
            GameObject.Destroy(this.gameObject);
		}
	}
    
    
}
