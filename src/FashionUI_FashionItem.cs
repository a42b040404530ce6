/*
 * Drives one fashion slot in a list: SetItem fills the item view, SetState shows the equipped
 * marker, and SetTime starts a countdown that Update lowers each frame and renders through
 * GetTimeStr. OnClick calls whatever callback SetClickAction stored last.
 */
using UnityEngine;
using System;

public class FashionUI_FashionItem : MonoBehaviour {
    public CommonItem m_fashionItem;

    public GameObject m_ownedSign;
    public GameObject m_equipedSign;
    public UILabel m_lbl_time;

	System.Action onClick;

	double timeLeft = 0;

    public void SetItem(int typeId, bool activity)
    {
        m_fashionItem.SetItem(typeId, false, null, activity);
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
        m_equipedSign.SetActive(state == (int)EFashionState.equiped);
    }

	public void SetTime(int stamp)
	{
		int curSec = AFUtils.GetCurrentTime();
		int passTime = (int)(AFUtils.GetTime(stamp)-DateTime.Now.ToLocalTime()).TotalSeconds;
		if(passTime > 0)
		{
			// 60*60*24*1000 is 86,400,000 seconds, which is 1000 days; past that the label is
			// written once and timeLeft stays 0, so Update never overwrites it.
			if(passTime >= 60*60*24*1000)
			{
				timeLeft = 0;
				m_lbl_time.text = "大于1千天";
			}
			else
			{
				timeLeft = passTime;
			}
		}
		else
		{
			timeLeft = 0;
			m_lbl_time.text = string.Empty;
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
		// From one day up only whole days show. For example, 90061 seconds gives hh 25 and shows 1
		// plus the day suffix, while 3725 seconds shows 1:02:05.
		if(hh >= 24)
		{
			return hh/24 + "天";
		}
		return string.Format("{0}:{1}:{2}", hh, mm.ToString("0#"), ss.ToString("0#"));
	}
}
