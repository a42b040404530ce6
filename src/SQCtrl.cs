/*
 * Keeps the client-side copy of the player's slave and its rune slot layout, and connects both to
 * the server and the UI. The stored slave data covers its id, job, gender, level, HP and MP,
 * experience, state, wuhun grade and level, and relive cooldown. Outgoing requests are built as
 * message objects and sent through Global.SendLuaMsg on the "Slave" or "FuWen" channel with a
 * numeric code. Incoming streams are deserialized by Slave_Info and FuWen_Pos_Info, and each
 * stored value that changes is announced through MsgDispatch under a named event so views can
 * redraw. Bag helpers read items from the main character in Global.mInterClient and definitions
 * from its mItemDesp2 cache, and the rune red-point logic combines both with the last rune slot
 * message.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AFEngine;
using ActiveMsg;
using Slave;
using System.IO;
using InterMsg;
using UnityEngine;
using FuWenMsg;


/// <summary>
/// Awake publishes this component as the static Instance, which other code and some of its own
/// methods (Instance.maxBagNum, Instance.nReliveCd) read, so a call made before Awake runs finds
/// Instance null.
/// </summary>
public class SQCtrl : MonoBehaviour
{
    public static SQCtrl Instance;
    /// <summary>
    /// Last rune slot message from the server; null until FuWen_Pos_Info runs and again after
    /// Clear, and both red-point methods stop early while it is null.
    /// </summary>
    Msg_S_C_FuWen_Pos_Info Info;
    [HideInInspector]
    public string mName = string.Empty;
    [HideInInspector]
    public   int nID;
    [HideInInspector]
    public	 int nJob;
    [HideInInspector]
    public	 int nGender;
    [HideInInspector]
    public	 int nLevel;
    [HideInInspector]
    public	 int nPower;
    [HideInInspector]
    public	 int nHP;
    [HideInInspector]
    public	 int maxHP;
    [HideInInspector]
    public	 int nMP;
    [HideInInspector]
    public	 int maxMP;
    [HideInInspector]
    public	 long nExp;
    [HideInInspector]
    public	 long maxExp;
    [HideInInspector]
    public	 int nState;
    [HideInInspector]
    public	 int whGrade;
    [HideInInspector]
    public	 int whLevel;
    [HideInInspector]
    public	 int nReliveCd;
    [HideInInspector]
    public bool isLive; 

    [HideInInspector]
    public bool isInScenes;
	[HideInInspector]
	public int isGuideOpen;
	[HideInInspector]
	public bool otherHaveSJ;
    [HideInInspector]
	public bool isFirstLoadSJ;
    /// <summary>
    /// One red-point flag per rune slot, index 0 to 5 for slots 1 to 6; a 1 means the bag holds a
    /// rune for that open slot. Written by cNotifyItemChange.
    /// </summary>
    [HideInInspector]
	public int[] RuneRP = new int[6];
   
    void Awake()
    {
        Instance = this;
    }

    public void Clear()
    {
        mName = string.Empty;
        // Zeros every numeric field, then fires each field's change event so bound views redraw
        // with empty values.
        nID = nJob = nGender = nLevel = nPower = nHP = maxHP = nMP = maxMP = nState = whGrade = whLevel = nReliveCd = 0;
        nExp = maxExp = 0;

        MsgDispatch.SendMsg("Slave_nJobGenderSpecified", null, true);
        MsgDispatch.SendMsg("Slave_mNameSpecified", null, true);
        MsgDispatch.SendMsg("Slave_nLevelSpecified", null, true);
        MsgDispatch.SendMsg("Slave_nPowerSpecified", null, true);
        MsgDispatch.SendMsg("Slave_nHPSpecified", null, true);
        MsgDispatch.SendMsg("Slave_nEXPSpecified", null, true);
        MsgDispatch.SendMsg("Slave_nStateSpecified", null, true);
        MsgDispatch.SendMsg("Slave_nReliveCdSpecified", null, true);

        // Without rune info, cNotifyItemChange returns at once and GetRuneRP returns false until
        // the next FuWen_Pos_Info.
        Info = null;

        RuneRP.Initialize();
        // Sends one RUNE_FRESH_RP event per slot, carrying the 1-based slot number 1 through 6.
        for (int i = 0; i < RuneRP.Length; i++)
        {
            MsgDispatch.SendMsg("RUNE_FRESH_RP",(i+1), true);
        }
		isGuideOpen=0;


    }

    public void Open_Slave()
    {
        // An id of 0 means no slave exists yet, so the creation window opens instead of the menu;
        // Slave_Info closes that window once the server reports a positive id.
        if (nID == 0)
        {
            UIManager.GetInstance().OpenCommon("shenjiangactivity", null, null, null, false);

        }
        else
        {
            UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("属性", null, null, "menu_csby_shenjiang"));
            
        }
    }

    public void Create_Slave(int job,int sex)
    {
        var msg = new Msg_C_S_Create_Slave();
        msg.nJob = job;
        msg.nGender = sex;

        // Code 100 on the Slave channel is the creation request; the result comes back through
        // Slave_Info.
        Global.SendLuaMsg("Slave", 100, msg);
    }

    public void Set_Slave_State()
    {
        var msg = new Msg_C_S_Set_Slave_State();
        // Toggles the request: a current state of 200 asks for 202, and any other value, including
        // 202 or 0, asks for 200.
        msg.nState = nState == 200 ? 202 : 200;

        Global.SendLuaMsg("Slave", 101, msg);
    }
  

    /// <summary>
    /// 玩家主动请求战魂复活时检测
    /// </summary>
    public void PlayerReliveCallSJ()
    {
        // A cooldown of 0 or below sends the same state-200 request as ReliveSendMsg; a positive
        // cooldown sends nothing.
        if (Instance.nReliveCd <= 0)
        {
            ReliveSendMsg();
        }
    }

    /// <summary>
    /// 发送请求战魂复活时检测信息
    /// </summary>
    public void ReliveSendMsg(object param=null)
    {
        var msg = new Msg_C_S_Set_Slave_State();
        // Always requests state 200 whatever nState holds, unlike the toggle in Set_Slave_State.
        msg.nState = 200;

		Global.SendLuaMsg("Slave", 101, msg);

    }


    public void Slave_BagUse(int pos,int num)
    {
        var msg = new Msg_C_S_Slave_BagUse();
        msg.nPos = pos;
        msg.nNum = num;

        // Code 102 carries a bag slot and a count; code 103 below carries only the slot.
        Global.SendLuaMsg("Slave", 102, msg);
    }

    public void Slave_Undress_Item(int pos)
    {
        var msg = new Msg_C_S_Slave_Undress_Item();
        msg.nPos = pos;

        Global.SendLuaMsg("Slave", 103, msg);
    }

    public void FuWen_Devour(int pos,List<int> list)
    {
        var msg = new Msg_C_S_FuWen_Devour();
        msg.nPos = pos;
        // All entries of list are appended in order, duplicates included.
        msg.posList.AddRange(list);

        Global.SendLuaMsg("FuWen", 101, msg);
    }

    /// <summary>
    /// 同步主角的血蓝
    /// 用于，没有打开神将界面的情况下主角血蓝发生变化时同步小红点信息
    /// </summary>
    public void S_C_Slave_Info_Ntfy()
    {
        // Does nothing until the client and its main character exist. Each value is read from the
        // character's SJAttribute table and its event fires only if it differs from the stored
        // one; hp and maxhp share Slave_nHPSpecified, mp and maxmp share Slave_nMpSpecified.
        if (Global.mInterClient != null && Global.mInterClient.mMainCharacter != null)
        {
            int level = nLevel;
            nLevel = Global.mInterClient.mMainCharacter.SJAttribute["level"];
            if (level != nLevel)
            {
                MsgDispatch.SendMsg("Slave_nLevelSpecified", null, true);
            }

            int hp = nHP;
            nHP = Global.mInterClient.mMainCharacter.SJAttribute["hp"];
            if (hp != nHP)
            {
                MsgDispatch.SendMsg("Slave_nHPSpecified", null, true);
            }

            int maxhp = maxHP;
            maxHP = Global.mInterClient.mMainCharacter.SJAttribute["maxhp"];
            if (maxhp != maxHP)
            {
                MsgDispatch.SendMsg("Slave_nHPSpecified", null, true);
            }

            int mp = nMP;
            nMP = Global.mInterClient.mMainCharacter.SJAttribute["mp"];
            if (mp != nMP)
            {
                MsgDispatch.SendMsg("Slave_nMpSpecified", null, true);
            }

            int maxmp = maxMP;
            maxMP = Global.mInterClient.mMainCharacter.SJAttribute["maxmp"];
            if (maxmp != maxMP)
            {
                MsgDispatch.SendMsg("Slave_nMpSpecified", null, true);
            }
        }
    }

    public void Slave_Info(Stream msg)
    {
        var info = Global.ProtoDeserialize<Msg_S_C_Slave_Info>(msg);

        // nID is taken unconditionally; every later field is applied only when its Specified flag
        // is set, so a message that omits a field keeps the old value.
        nID = info.nID;

        if(nID >0)
        {
            UIManager.GetInstance().Close("shenjiangactivity");
        }

        if (info.nJobSpecified)
        {
            int job = nJob;
            nJob = info.nJob;
            if (job != nJob)
            {
                // A job change rebuilds the slave skills before the event goes out, so listeners
                // see skills for the new job.
                SlaveSkill.InitSkill();
                MsgDispatch.SendMsg("Slave_nJobGenderSpecified", null, true);
            }
        }

        if (info.nGenderSpecified)
        {
            int gender = nGender;
            nGender = info.nGender;
            if (gender != nGender)
            {
                MsgDispatch.SendMsg("Slave_nJobGenderSpecified", null, true);
            }
        }

        if (info.mNameSpecified)
        {
            string name = mName;
            mName = info.mName;
            if (!name.Equals(mName))
            { 
                MsgDispatch.SendMsg("Slave_mNameSpecified", null, true);
            }
        }

        if (info.nLevelSpecified)
        {
            int level = nLevel;
            nLevel = info.nLevel;
            if (level != nLevel)
            {
                MsgDispatch.SendMsg("Slave_nLevelSpecified", null, true);
            }
        }

        if (info.nPowerSpecified)
        {
            int power = nPower;
            nPower = info.nPower;
            if (power != nPower)
            {
                MsgDispatch.SendMsg("Slave_nPowerSpecified", null, true);
            }
        }

        if (info.nHPSpecified)
        {
            int hp = nHP;
            nHP = info.nHP;
            if (hp != nHP)
            {
                MsgDispatch.SendMsg("Slave_nHPSpecified", null, true);
            }
        }

        if (info.maxHPSpecified)
        {
            int maxhp = maxHP;
            maxHP = info.maxHP;
            if (maxhp != maxHP)
            {
                // maxHP reuses the HP event, and maxExp below reuses the EXP event, so one
                // listener redraws both current and maximum values.
                MsgDispatch.SendMsg("Slave_nHPSpecified", null, true);
            }
        }

        if (info.nExpSpecified)
        {
            long exp = nExp;
            nExp = info.nExp;
            if (exp != nExp)
            {
                MsgDispatch.SendMsg("Slave_nEXPSpecified", null, true);
            }
        }

        if (info.maxExpSpecified)
        {
            long maxexp = maxExp;
            maxExp = info.maxExp;
            if (maxexp != maxExp)
            {
                MsgDispatch.SendMsg("Slave_nEXPSpecified", null, true);
            }
        }

        if (info.nStateSpecified)
        {
            int state = nState;
            nState = info.nState;
            if (state != nState)
            {
                MsgDispatch.SendMsg("Slave_nStateSpecified", null, true);
            }
        }

        if (info.nWuhunJieShuSpecified)
        {
            FreshWuHunGrade(info.nWuhunJieShu);
        }

        if (info.nWuhunLevelSpecified)
        {
            FreshWuHunLevel(info.nWuhunLevel);
        }

        if (info.nReliveCdSpecified)
        {
            // Unlike the fields above, this path raises the cooldown event even when the value is
            // unchanged.
            SetReliveCD(info.nReliveCd);
        }


		if (Instance.GetHaveSJ)
		{
			// Runs only when a slave exists; the SHENJIANG notice status is set to true and then
			// to false, in that order.
			Global.uiMsgReceive.mNoticeSystem.SetStatus((int)NoticeIconSystem.Type.SHENJIANG, "神将", true);
			Global.uiMsgReceive.mNoticeSystem.SetStatus((int)NoticeIconSystem.Type.SHENJIANG, "神将", false);
		}

    }

    //更新复活时间
    public void SetReliveCD(int cd)
    {
        int last = nReliveCd;
        nReliveCd = cd;
        MsgDispatch.SendMsg("Slave_nReliveCdSpecified", null, true);
    }

    public void FreshWuHunGrade(int grade)
    {
        int last = whGrade;
        whGrade = grade;
        // The event fires only on a real change; receiving grade 3 twice sends it once.
        if (last != whGrade)
        {
            last = whGrade;
            MsgDispatch.SendMsg("wuhun_GradeChange", null, true);
        }
    }

    public void FreshWuHunLevel(int level)
    {
        int last = whLevel;
        whLevel = level;
        if (last != whLevel)
        {
            last = whLevel;
            MsgDispatch.SendMsg("wuhun_LevelChange", null, true);
        }
    }



    /// <summary>
    /// 符文信息
    /// </summary>
    /// <param name="msg"></param>
    public void FuWen_Pos_Info(Stream msg)
    {
        // Replaces the stored rune info wholesale and recomputes the per-slot red points at once.
        Info = Global.ProtoDeserialize<Msg_S_C_FuWen_Pos_Info>(msg);
		cNotifyItemChange();
		
    }

    public void cNotifyItemChange()
    {
		// First collects the slot indices for which the bag holds any rune, then marks open slots
		// that could take one, then publishes only the slots whose flag differs from RuneRP.
		if (Info == null)
		{
			return;
		}
        int[] canfuList = new int[6];
        List<int> list = new List<int>();

        //文字类型符文id=1400+n  
        //检查当前背包中有没有符文
        for (int i = 0; i < Instance.maxBagNum(); i++)
        {
            var item = getInterItem(i);

            if (item == null)
            {
                continue;
            }
            var idef = getInterItemDef(item.mTypeID);
            if (idef == null)
            {
                continue;
            }
            if (idef.mItemType != (int)Griditem.Item.TYPE.SJ_RUNE)
            {
                continue;
            }
            //当前背包中的有这个符文
            int num = idef.mTypeID / 100 - 1400;
            if (!list.Contains(num))
            {
                list.Add(num);
            }
        }



        for (int i = 0; i < Info.fuwenPosList.Count; i++)
        {
            sFuWenPosInfo info = Info.fuwenPosList[i];
            // Server slots are 1-based; index is 0-based to line up with list and canfuList.
            int index = info.nPos - 1;

            // Slots with nOpenState 0 never get a red point.
            if (info.nOpenState == 0)
            { 
                continue;
            }

            // A slot already holding type id (1400 + index) * 100 + 10 is skipped, e.g. 140310 for
            // index 3.
            if(info.nFuWenId == (1400+index)*100+10)
            {
                continue;
            }

            if(list.Contains(index))
            {
                canfuList[index] = 1;
            }
        }


        for (int i = 0; i < RuneRP.Length; i++)
        {
            if (canfuList.Length > i)
            {
                // Only slots whose flag changed raise RUNE_FRESH_RP with the 1-based slot number;
                // the external event after the loop fires on every call that gets this far.
                if (RuneRP[i] != canfuList[i])
                {
                    RuneRP[i] = canfuList[i];
                    MsgDispatch.SendMsg("RUNE_FRESH_RP", (int)(i + 1), true);
                }
            }

        }

        MsgDispatch.SendMsg("RUNE_external_FRESH_RP", null, true);
	}

    /// <summary>
    /// Repeats the scan of cNotifyItemChange but writes nothing and sends no event; returns true as
    /// soon as any open slot has a matching rune in the bag.
    /// </summary>
    public bool GetRuneRP()
    {
        if (Info == null)
        {
            return false;
        }

        int[] canfuList = new int[6];
        List<int> list = new List<int>();

        //文字类型符文id=1400+n  
        //检查当前背包中有没有符文
        for (int i = 0; i < Instance.maxBagNum(); i++)
        {
            var item = getInterItem(i);

            if (item == null)
            {
                continue;
            }
            var idef = getInterItemDef(item.mTypeID);
            if (idef == null)
            {
                continue;
            }
            if (idef.mItemType != (int)Griditem.Item.TYPE.SJ_RUNE)
            {
                continue;
            }
            //当前背包中的有这个符文
            int num = idef.mTypeID / 100 - 1400;
            if (!list.Contains(num))
            {
                list.Add(num);
            }
        }


        for (int i = 0; i < Info.fuwenPosList.Count; i++)
        {
            sFuWenPosInfo info = Info.fuwenPosList[i];
            int index = info.nPos - 1;

            if (info.nOpenState == 0)
            {
                continue;
            }

            if (info.nFuWenId == (1400 + index) * 100 + 10)
            {
                continue;
            }

            if (list.Contains(index))
            {
                canfuList[index] = 1;
            }
        }

        for (int i=0;i< canfuList.Length;i++)
        {
            if (canfuList[i] != 0)
            {
                return true;
            }
        }

        return false;
	}

    /// <summary>
    /// 是神将装备的位置
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public bool isSJPos(int pos)
    {
        //神将戒指，神将护符，神将神石，灵魂罗盘，附魔1，附魔2，附魔3，附魔4，神将勋章，符文
        if (pos == (int)ItemTypeEx.SJ_RING ||
            pos == (int)ItemTypeEx.SJ_PENDANT ||
            pos == (int)ItemTypeEx.SJ_SHISHI ||
            pos == (int)ItemTypeEx.LINGHUN_LUOPAN ||
            pos == (int)ItemTypeEx.FUMO_1 ||
            pos == (int)ItemTypeEx.FUMO_2 ||
            pos == (int)ItemTypeEx.FUMO_3 ||
            pos == (int)ItemTypeEx.FUMO_4 ||
            pos == (int)ItemTypeEx.SJ_XUNZHANG ||
            pos == (int)ItemTypeEx.FUWEN
            )
        {
            // True only for the ten listed slot kinds; any other position gives false.
            return true;
        }

        return false;
    }

    /// <summary>
    /// 时候是神将装备
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public bool isShenJiangItem(int pos)
    {
        // Needs an item at pos, a type id that passes both ItemUtil job and sex checks, and a
        // cached definition with nonzero SJshow_type; a definition not yet cached gives false on
        // this call.
        var item = getInterItem(pos);
        if (item != null)
        {
            int typeid = item.mTypeID;
            if (ItemUtil.IsValidSJJob(typeid) && ItemUtil.IsValidSJSex(typeid))
            {
                var def = getInterItemDef(typeid);

                if (def != null)
                {
                    //是神将类型
                    if (def.SJshow_type != 0)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 是否文字类型符文
    /// </summary>
    public bool isRuneItem(int pos)
    {
        var item = getInterItem(pos);
        if (item != null)
        {
            int typeid = item.mTypeID;
            var def = getInterItemDef(typeid);
            if (def != null)
            {
                // Checks only the definition's item type, so job and sex do not matter here.
                if (def.mItemType == (int)Griditem.Item.TYPE.SJ_RUNE)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 获取同类型符文
    /// </summary>
    public List<InterItem> GetRunes(int nPos)
    {
        List<InterItem> RuneList = new List<InterItem>();

        // Scans the same bag range, 0 to maxBagNum() - 1, as the red-point methods.
        for (int i = 0; i < Instance.maxBagNum(); i++)
        {
            var item = getInterItem(i);
            if (item != null)
            {
                int typeid = item.mTypeID;
                var def = getInterItemDef(typeid);
                if (def != null)
                {
                    if (def.mItemType == (int)Griditem.Item.TYPE.SJ_RUNE)
                    {
                        // Matches runes to a 1-based slot: type id 140312 gives 1403 - 1399 = 4,
                        // so it belongs to nPos 4, the slot cNotifyItemChange calls index 3.
                        if (def.mTypeID/100 - 1399 == nPos)
                        {
                            RuneList.Add(item);
                        }
                    }
                }
            }
        }

        return RuneList;
    }

    /// <summary>
    /// 根据位置和类型
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public InterItem getInterItem(int pos)
    {
        // Returns null when the client, character or item table is missing, when nothing is stored
        // at pos, or when the stored type id is 0 or less, so callers need one null check.
        if (Global.mInterClient == null || Global.mInterClient.mMainCharacter==null || Global.mInterClient.mMainCharacter.mItems == null)
        {
            return null;
        }
        object of;
        if (Global.mInterClient.mMainCharacter.mItems.TryGetValue(pos, out of))
        {
            // mItems holds values as object, so the entry is cast back to InterItem.
            var item = (InterMsg.InterItem)of;

            if (item.mTypeID > 0)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 物品的属性
    /// </summary>
    /// <param name="typeid"></param>
    /// <returns></returns>
    private InterMsg.InterItemDef getInterItemDef(int typeid)
    {
        if (Global.mInterClient == null || Global.mInterClient.mItemDesp2 == null)
        { 
            return null;
        }

        InterMsg.InterItemDef idef;
        if (Global.mInterClient.mItemDesp2.TryGetValue(typeid, out idef))
        {
            return idef;
        }
        
        //物品属性没有，则发送信息请求
        Global.mInterClient.GetItemDesp(typeid, string.Empty);

        return null;
    }

    public int maxBagNum()
    {
        // 75 base slots plus the character's mDepotSlotAdd; with no character loaded the result is
        // 75, and 10 extra slots give 85.
        var num = 25 * 3;

        if (Global.mInterClient != null && Global.mInterClient.mMainCharacter != null)
        {
            num = num + Global.mInterClient.mMainCharacter.mDepotSlotAdd;
        }

        return num;
    }

    public bool inBag(int pos)
    {
        int num = maxBagNum();
        // Positions run from 0 to maxBagNum() - 1; with 85 slots, 84 is in the bag and 85 is not.
        return pos >= 0 && pos < num;
    }

    public string GradeNumtoCN(int grade)
    {
        switch (grade)
        { 
            // Grades 0 and 1 both give the first Chinese numeral, 2 to 10 give their own numerals,
            // and any other value, such as 11 or -1, falls back to its digits.
            case 0:
            case 1: return "一";
            case 2: return "二";
            case 3: return "三";
            case 4: return "四";
            case 5: return "五";
            case 6: return "六";
            case 7: return "七";
            case 8: return "八";
            case 9: return "九";
            case 10: return "十";
            default:return grade.ToString();
        }
    }

    public bool GetHaveSJ
    {
        get
        {
            // Any nonzero id, negative included, counts as having a slave.
            return (nID == 0 ? false : true);
        }
    }

    public void ResetSJAtt()
    {
        // Only raises the event; no field here is changed.
        MsgDispatch.SendMsg("Slave_Reset_Info", null, true);
    }

    public void CharacterLoad()
    {
        MsgDispatch.SendMsg("Slave_CharacterLoad_Info", null, true);
    }

}
