/*
 * Drives one title row. SetItem stores the title's fallback time text, sets the name and loads the
 * icon asynchronously. SetState shows the equipped marker and tints the icon. SetTime either shows
 * the stored text or starts a countdown that Update lowers each frame. SetItem must run before
 * SetTime gets a zero stamp, because that case reads the text SetItem stored.
 */
using UnityEngine;
using System;

public class FashionUI_TitleItem : MonoBehaviour {
    public GameObject m_ownedSign;
    public GameObject m_equipedSign;
    public UILabel m_lbl_time;
    public UILabel m_lbl_name;
    public UITexture m_tex_icon;

    System.Action onClick;

    double timeLeft = 0;
	string timeStr = string.Empty;

    public void SetItem(TitleDef titleDef)
    {
		timeStr = titleDef.time;
        m_lbl_name.text = titleDef.name;

        string name = "data/ch/" +titleDef.picName+".png";
        // The bytes arrive later in this callback, so the icon updates after SetItem returns; a
        // null result leaves the previous texture in place.
        Global.netload.LoadData(name, delegate(object retVal, object param)
        {
            byte[] data = (byte[])retVal;
            if (data != null)
            {
                Texture2D texture = Global.byte2texture(data);
                m_tex_icon.mainTexture = texture;
                m_tex_icon.MakePixelPerfect();
            }
        }, null, true, true);
    }

	void Update()
	{
		if(timeLeft > 0)
		{
			timeLeft -= Time.deltaTime*Time.timeScale;
			m_lbl_time.text = GetTimeStr((int)timeLeft);
			if(timeLeft <= 0)
			{
				m_lbl_time.text = string.Empty;
			}
		}
	}


    public void SetState(int state)
    {
        GameObjectExpand.AFHide(m_ownedSign);
        m_equipedSign.SetActive(state == (int)ETitleState.equiped);

        string shaderName = "Unlit/Transparent Colored";
        // Shader.Find runs only when the icon's current shader has a different name, so repeated
        // SetState calls skip the lookup.
        if(m_tex_icon.shader.name != shaderName)
        {
            Shader shader = Shader.Find(shaderName);
            m_tex_icon.shader = shader;
        }
        // Only enabled or equipped titles draw the icon untinted; every other state multiplies it
        // to black.
        m_tex_icon.color = (state == (int)ETitleState.enable || state == (int)ETitleState.equiped) ? Color.white : Color.black;
    }

	public void SetTime(int stamp)
	{
		int curSec = AFUtils.GetCurrentTime();
        if (stamp == 0)
        {
            m_lbl_time.text = timeStr;
            timeLeft = 0;
        }
        else
        {
            int passTime = (int)(AFUtils.GetTime(stamp) - DateTime.Now.ToLocalTime()).TotalSeconds;
            if (passTime <= 0)
            {
                m_lbl_time.text = string.Empty;
                timeLeft = 0;
            }
            else
            {
                timeLeft = passTime;
            }
        }
	}

    public void SetClickAction(System.Action action)
    {
		onClick = action;
    }

	void OnClick()
	{
		if(onClick != null)
		{
			onClick();
		}
	}

	string GetTimeStr(int sec)
	{
		int ss = sec%60;
		int mm = (sec/60)%60;
		int hh = (sec/60)/60;
		// Hours are never folded into days here, so 90061 seconds shows 25:01:01.
		return string.Format("{0}:{1}:{2}", hh, mm.ToString("0#"), ss.ToString("0#"));
	}
}
