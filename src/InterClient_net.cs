/*
 * Builds and sends outgoing packets for the game client, and turns many incoming server
 * notifications into shared client state and UI events. An outgoing message starts from BuildBA,
 * is filled by the caller and goes through SendMsg, which adds a scrambled length header and XORs
 * the body with fixed keys before writing to the socket. Each incoming handler reads fields off a
 * ByteArray in a fixed order that must match the sender, updates mMap.mGhosts, mMainCharacter or
 * plain fields, and usually dispatches a message id with a payload. Due HP and death entries in
 * mDelayMsg are applied by processDelayTimer while the list is locked. DestroyTheEnd closes the
 * socket and clears the map and character references that these handlers use.
 */
using UnityEngine;
using System;

using System.Collections.Generic;
using AFEngine;
using InterMsg;

public partial class InterClient : MonoBehaviour
{
    #region 连接相关

    /// <summary>
    /// Frame layout after the header from BuildBA: the sysname string, msgid, the byte count, the
    /// raw bytes, then one trailing zero byte. A null or empty sysname drops the message without
    /// sending. array must be non-null because its Length is written before the bytes.
    /// </summary>
    public void ByteLuaMsg(string sysname, int msgid, byte[] array)
    {
        if (string.IsNullOrEmpty(sysname))
            return;
        ByteArray send = BuildBA((int)NetMessageDef.MSG_INTER_LUA);
        writeString(send, sysname);
        send.writeInt(msgid);
        send.writeInt(array.Length);
        send.writeBytes(array);
        send.writeByte(0);
        SendMsg(send);
    }

    /// <summary>
    /// Closes the socket and drops the reference. A second call finds socket null and only
    /// re-assigns null.
    /// </summary>
    public void Closed()
    {
        if (socket != null)
            socket.Close();
        socket = null;
    }

    /// <summary>
    /// The network object's tear-down (AFSocket.DestoryToEnd destroys this component) ends the session.
    /// </summary>
    void OnDestroy()
    {
        DestroyTheEnd();
    }

    /// <summary>
    /// Tears the session down. It closes the socket, stops the repeating processDelayTimerSafe
    /// invoke, drops the character and map and broadcasts id 32926 with no payload. CancelInvoke
    /// matches by method name, so the string must keep matching the method if that method is
    /// renamed. Handlers that lock mMap.mGhosts need mMap to be non-null, so they must not run
    /// after this call.
    /// </summary>
    public void DestroyTheEnd()
    {
        Closed();
        CancelInvoke("processDelayTimerSafe");
        mMainCharacter = null;
        mMap = null;
        MsgDispatch.SendMsg(32926, null, false);
    }

    /// <summary>
    /// 加密当前正在发送的消息，独立一个函数方便以后加密系统增加复杂度
    /// </summary>
    /// <param name="ba"></param>
    private void SendMsg(ByteArray ba)
    {
        // The output size is the plain body length (ba.wpos) plus the 4-byte header, and the
        // header encodes this total rather than the body length. The buffer is allocated before
        // the socket check, so it is wasted when the send is dropped.
        int len = ba.wpos + 4;
        ByteArray send = new ByteArray(len);
        try
        {
            // A missing or closed socket returns quietly. This return comes before the catch, so a
            // dropped packet does not raise EM_CLIENTMSG_BROKEN.
            if (socket == null || !socket.Connected)
            {
                return;
            }
            //消息长度先计算并写到缓冲区
            int ss = len | (~len << 16);
            ss = (int)(ss ^ 0xC5F8B67F);
            byte s1 = (byte)(ss & 0xFF);
            byte s2 = (byte)((ss >> 8) & 0xFF);
            byte s3 = (byte)((ss >> 16) & 0xFF);
            byte s4 = (byte)((ss >> 24) & 0xFF);


            // The four header bytes are split low to high as s1..s4 but written in the order s4,
            // s1, s2, s3, so a reader must rotate them back before undoing the XOR.
            send.writeByte(s4);
            send.writeByte(s1);
            send.writeByte(s2);
            send.writeByte(s3);

            //对称加密
            //循环处理整数部分的数据
            for (int i = ba.wpos / 4 - 1; i >= 0; i--)
            {
                ba.rpos = i * 4;
                int tmpvalue = ba.readInt();

                if (i % 4 == 0)
                {
                    send.writeInt(tmpvalue ^ 969778920);                    
                }
                else if (i % 4 == 1)
                {
                    send.writeInt((int)((uint)tmpvalue ^ 3903440445));
                }
                else if (i % 4 == 2)
                {
                    send.writeInt((int)((uint)tmpvalue ^ 2822358765));
                }
                else//i%4==3
                {
                    send.writeInt(tmpvalue ^ 1856227545);
                }
            }


            //循环处理尾巴
            for (int i = ba.wpos % 4; i > 0; i--)
            {
                ba.rpos = (ba.wpos - i);
                int tmpvalue = ba.readByte();
                
                if (i % 3 == 0)
                {
                    send.writeByte(tmpvalue ^ 168);                    
                }
                else if (i % 3 == 1)
                {
                    send.writeByte(tmpvalue ^ 62);
                }
                else
                {
                    send.writeByte(tmpvalue ^ 115);
                }
            }

            //将得到的数据发送到原有的接口

            socket.WriteBytes(send.bytes);
        }
        catch
        {
            dispatchMsg((int)NetMessageDef.MSG_INTERCLIENT, (int)AFEngine.MessageInter.EM_CLIENTMSG_BROKEN, false);
        }
    }

    #region 延时队列处理
    /// <summary>
    /// 执行线程包装函数
    /// </summary>
    private void processDelayTimerSafe()
    {

        lock (mDelayMsg)
        {
            processDelayTimer();
        }
    }
    /// <summary>
    /// 执行线程
    /// </summary>
    public void processDelayTimer()
    {
        uint curTime = getcurtime();
        bool flag = true;
        for (int i = 0; i < mDelayMsg.Count; )
        {
            Dictionary<object, object> state = (Dictionary<object, object>)mDelayMsg[i];
            // The int tttime and the uint curTime are both widened to long for this comparison.
            // The test is strict, so an entry stamped exactly now waits for the next pass.
            if (state != null && (int)state["tttime"] < curTime)
            {
                flag = true;

                switch ((int)state["msgid"])
                {
                    case (int)(int)NetMessageDef.MSG_NOTIFYPROPERTY:
                        //修正数据,避免血量溢出
                        string srcidstring = state["srcid"].ToString();

                        lock (mMap.mGhosts)
                        {
                            if (mMap.mGhosts.ContainsKey(srcidstring))
                            {
                                // A negative change is damage. It is applied only if it lowers HP.
                                // Otherwise the ghost is left alone and newhp in the payload is
                                // rebuilt from current HP. For example, with hp 500, newhp 600 and
                                // change -100, the ghost stays at 500 and listeners receive newhp
                                // 400.
                                if ((int)state["change"] < 0)
                                {
                                    if ((int)state["newhp"] < mMap.mGhosts[srcidstring].mHp)
                                    {
                                        mMap.mGhosts[srcidstring].mHp = (int)state["newhp"];
                                        // A ghost already marked dead is pinned to 0 HP whatever
                                        // the queued value says.
                                        if (mMap.mGhosts[srcidstring].mDead != 0)
                                        { mMap.mGhosts[srcidstring].mHp = 0; }
                                    }
                                    else
                                    {
                                        state["newhp"] = mMap.mGhosts[srcidstring].mHp + (int)state["change"];
                                    }
                                }
                                else
                                {
                                    // A zero or positive change is a heal or set. newhp is applied
                                    // as-is, except that a dead ghost is held at 0.
                                    mMap.mGhosts[srcidstring].mHp = (int)state["newhp"];
                                    if (mMap.mGhosts[srcidstring].mDead != 0)
                                    { mMap.mGhosts[srcidstring].mHp = 0; }
                                }
                            }
                        }
                        // freshHPMP runs with mGhosts unlocked. The ghost is therefore looked up
                        // again under a fresh lock before clamping any negative HP to 0.
                        freshHPMP();
                        lock (mMap.mGhosts)
                        {
                            if (mMap.mGhosts.ContainsKey(srcidstring) && (mMap.mGhosts[srcidstring].mHp < 0))
                            {
                                mMap.mGhosts[srcidstring].mHp = 0;
                            }
                        }
                        if (flag)
                        {
                            dispatchMsg((int)NetMessageDef.MSG_NOTIFYPROPERTY, state, false);
                        }
                        break;
                    case (int)NetMessageDef.MSG_NOTIFYUNDERATTACK:
                        //这儿开始假设当前事先有东西了
                        state["change"] = 0;
                        string srcidstring2 = state["srcid"].ToString();
                        lock (mMap.mGhosts)
                        {
                            if (mMap.mGhosts.ContainsKey(srcidstring2))
                            {
                                state["change"] = -mMap.mGhosts[srcidstring2].mHp;
                                mMap.mGhosts[srcidstring2].mHp = 0;
                                mMap.mGhosts[srcidstring2].mDead = 1;
                            }
                        }
                        dispatchMsg((int)NetMessageDef.MSG_NOTIFYUNDERATTACK, state, false);
                        break;
                }

                mDelayMsg.RemoveRange(i, 1);
            }
            else
            {
                i++;
            }

        }
    }
    #endregion
    #region 美人出现功能
    /// <summary>
    /// 美人离开，这儿恢复之前的外装信息
    /// </summary>
    private void SpringBeauty()
    {
        lock (mMap.mGhosts)
        {
            if (mMap.mGhosts.ContainsKey(mBeautySrcId.ToString()))
            {
                mMap.mGhosts[mBeautySrcId.ToString()].mCloth = mOldCloth;
                mMap.mGhosts[mBeautySrcId.ToString()].mWeapon = mWeapon;
                mMap.mGhosts[mBeautySrcId.ToString()].mClientDoAction = mClientDoAction;
                mMap.mGhosts[mBeautySrcId.ToString()].mEquipEffect = mEquipef;
                mBeautyFlag = 0;
                dispatchMsg(MsgDefine.MSG_GPHOTOBEAUTY_EXIT, mBeautySrcId, false);
                BeautyOverReqest(1);
            }       
        }
    }
    #endregion

    #endregion

    #region 心跳 MSG_INTER_PING
    public void Ping(object source, System.Object e)
    {
        // mPingWatchDog is only raised here. Once it passes 30 (the 31st ping, if it has not been
        // lowered), every later ping dispatches EM_CLIENTMSG_WDTIMEOUT, and the ping itself is
        // still sent.
        mPingTick = getcurtime();
        mPingWatchDog++;
        if (mPingWatchDog > 30) //30
        {
            dispatchMsg((int)NetMessageDef.MSG_INTERCLIENT, (int)AFEngine.MessageInter.EM_CLIENTMSG_WDTIMEOUT, false);
        }
        ByteArray send = BuildBA((int)NetMessageDef.MSG_INTER_PING);
        SendMsg(send);
    }
    #endregion

    #region 陆续发现下来的正向服务器消息
    private void netNotifyChinaLimitLv(ByteArray msg)
    {
        // Fields are read as level, time, then text, in that wire order. mChinaLimitTimeTick
        // records local receipt time, so elapsed time can be measured against mChinaLimitTime.
        // Only the text goes to listeners.
        mChinaLimitLv = msg.readInt();
        mChinaLimitTime = msg.readInt();
        string tmpstr = readString(msg);
        mChinaLimitTimeTick = getcurtime();
        dispatchMsg((int)NetMessageDef.MSG_NOTIFYCHINALIMITLV, tmpstr, false);
    }
    /// <summary>
    /// 美人离开，恢复之前的外装信息并取消定时调用
    /// </summary>
    void SpringBeauty(object source, System.Object e)
    {
        lock (mMap.mGhosts)
        {
            if (mMap.mGhosts.ContainsKey(mBeautySrcId.ToString()))
            {
                mMap.mGhosts[mBeautySrcId.ToString()].mCloth = mOldCloth;
                mMap.mGhosts[mBeautySrcId.ToString()].mWeapon = mWeapon;
                mMap.mGhosts[mBeautySrcId.ToString()].mClientDoAction = mClientDoAction;
                mMap.mGhosts[mBeautySrcId.ToString()].mEquipEffect = mEquipef;
                mBeautyFlag = 0;
                dispatchMsg(MsgDefine.MSG_GPHOTOBEAUTY_EXIT, mBeautySrcId, false);
                BeautyOverReqest(1);
                CancelInvoke("SpringBeauty");
            }
        }
    }
    /// <summary>
    /// Wire order is flag, num, texiao, then num window ids. Each ContainsKey branch reads exactly
    /// one int, so the read order is the same whether the key exists or not.
    /// </summary>
    private void netNotifyEnableWindow(ByteArray msg)
    {
        lock (mEnable_Window)
        {
            if (mEnable_Window.ContainsKey("flag"))
            {
                mEnable_Window["flag"] = msg.readInt();
            }
            else
                mEnable_Window.Add("flag", msg.readInt());

            if (mEnable_Window.ContainsKey("num"))
            {
                mEnable_Window["num"] = msg.readInt();
            }
            else
                mEnable_Window.Add("num", msg.readInt());

            if (mEnable_Window.ContainsKey("texiao"))
            {
                mEnable_Window["texiao"] = msg.readInt();
            }
            else
                mEnable_Window.Add("texiao", msg.readInt());
            List<int> save = new List<int>();
            // flag 1 replaces the stored id list with the ids in this message.
            if ((int)mEnable_Window["flag"] == 1) //覆盖原来的
            {
                for (int i = 0; i < (int)mEnable_Window["num"]; i++)
                {
                    int tmpid = msg.readInt();
                    save.Add(tmpid);
                }
            }
            else if ((int)mEnable_Window["flag"] == 0)
            {
                if (mEnable_Window.ContainsKey("windownid"))
                {
                    save = (List<int>)mEnable_Window["windownid"];
                    for (int i = 0; i < (int)mEnable_Window["num"]; i++)
                    {
                        int tmpid = msg.readInt();
                        bool flag = false;
                        for (int k = 0; k < save.Count; k++)
                        {
                            if (save[k] == tmpid)
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (flag)
                        {
                            for (int k = 0; k < save.Count; k++)
                            {
                                if (save[k] == tmpid)
                                {
                                    save.Remove(tmpid);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            save.Add(tmpid);
                        }
                    }
                }
                else
                {
                    mEnable_Window.Add("windownid", save);
                    save = (List<int>)mEnable_Window["windownid"];
                    for (int i = 0; i < (int)mEnable_Window["num"]; i++)
                    {
                        int tmpid = msg.readInt();
                        bool flag = false;
                        for (int k = 0; k < save.Count; k++)
                        {
                            if (save[k] == tmpid)
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (flag)
                        {
                            for (int k = 0; k < save.Count; k++)
                            {
                                if (save[k] == tmpid)
                                {
                                    save.Remove(tmpid);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            save.Add(tmpid);
                        }
                    }
                }
            }
            // With any flag other than 0 or 1, no ids are read and save is still the empty list
            // made above, so the stored list is cleared.
            if (mEnable_Window.ContainsKey("windownid"))
            {
                mEnable_Window["windownid"] = save;
            }
            else
                mEnable_Window.Add("windownid", save);
        }
        // Listeners get no payload and must read mEnable_Window. The dispatch runs after the lock
        // is released.
        dispatchMsg((int)pe.EM_INTER_NOTIFYENABLEWINDOW, null, false);

    }

    /// <summary>
    /// Looks up the entry for upgradeCount counted from mUpstoneSuitSetMinLevel, which
    /// netNotifyGameParam sets, and scales it down by 10000. For example, with a minimum level of
    /// 5, count 7 reads index 2, and a stored 2500 returns 0.25. A count below the minimum or past
    /// the end of mStrongData returns 0.
    /// </summary>
    public float GetCompleteUpgradePercent(int upgradeCount)
    {
        float resultValue = 0.0f;
        if (upgradeCount >= mUpstoneSuitSetMinLevel && mStrongData.Count > (upgradeCount - mUpstoneSuitSetMinLevel))
        {
            resultValue = (float)(mStrongData[upgradeCount - mUpstoneSuitSetMinLevel]) / 10000.0f;
        }
        return resultValue;
    }

    private void netNotifyItemStrongInfo(ByteArray msg)
    {
        // Parses "a,b;c,d" into a list of string arrays, one per ';' segment. An empty string
        // still yields one entry holding a single empty string, and a trailing ';' adds an empty
        // last entry.
        string tmpstring = readString(msg);
        string[] tmp = tmpstring.Split(';');
        List<object> mlist = new List<object>();
        for (int i = 0; i < tmp.Length; i++)
        {
            mlist.Add(tmp[i].Split(','));
        }
        Dictionary<object, object> state = new Dictionary<object, object>();
        state.Add("info", mlist);
        dispatchMsg((int)NetMessageDef.MSG_NOTIFYSTRONGINFO, state, false);
    }
    
    private void netNotifyGemFusionInfo(ByteArray msg)
    {
        // Same ';' then ',' parsing as netNotifyItemStrongInfo, dispatched under the gem fusion id
        // instead.
        string tmpstring = readString(msg);
        string[] tmp = tmpstring.Split(';');
        List<object> mlist = new List<object>();
        for (int i = 0; i < tmp.Length; i++)
        {
            mlist.Add(tmp[i].Split(','));
        }
        Dictionary<object, object> state = new Dictionary<object, object>();
        state.Add("info", mlist);
        dispatchMsg((int)NetMessageDef.MSG_NOTIFYGEMFUSION, state, false);
    }

    private void netNotifyShowGiftList(ByteArray msg)
    {
        Dictionary<object, object> states = new Dictionary<object, object>();
        int type = msg.readInt();
        string mingzi_list = readString(msg);
        int stat = msg.readInt();
        // GetItemDesp is called once per comma-separated name before dispatch. The payload still
        // carries the unsplit name string.
        string[] mList = mingzi_list.Split(',');
        for (int i = 0; i < mList.Length; i++)
        {
            GetItemDesp(0, mList[i], 1);
        }
        states.Add("type", type);
        states.Add("itemname", mingzi_list);
        states.Add("stat", stat);
        dispatchMsg((int)pe.EM_INTER_NOTIFYSHOWGIFTLIST, states, false);
    }
    #region 功能参数
    /// <summary>
    /// Reads twenty-six ints into fields in a fixed order that must match the server exactly,
    /// because one missed or extra read shifts every later value. Nothing is dispatched; the values
    /// are read from the fields when needed.
    /// </summary>
    private void netNotifyGameParam(ByteArray msg)
    {
        mMaxMagicAnti = msg.readInt();
        mWalkSpeedWarriorClientParam = msg.readInt();
        mStandRelivePrice = msg.readInt();
        mChartOpenLimitLevel = msg.readInt();
        mAddDepotPrice = msg.readInt();
        mGemStoneFusionNum = msg.readInt(); //可融合宝石最大值
        mUpStoneMaxLevel = msg.readInt();           //升星石最大级别
        mGemStoneMaxLevel = msg.readInt();          //宝石最大级别
        mGemStoneDebrislType = msg.readInt();       //放入碎片
        mGemStoneTypeMax = msg.readInt();       //宝石类型最大值
        mFusionPriorityBindFlag = msg.readInt();    //优先消耗绑定物品标志

        mDieDropBagProb = msg.readInt();
        mDieDropLoadProb = msg.readInt();

        mDirectFlyPrice = msg.readInt();

        mProtectItemPrice = msg.readInt();      //爆防价格
        mProtectItemProbMax = msg.readInt();    //所有人类型爆防叠加最大值
        mProtectItemProb = msg.readInt();       //玩家/灵兽基础爆防频率
        mProtectItemAdd = msg.readInt();        //灵兽爆防叠加频率

        mPlayerNameHeight = msg.readInt();      //玩家名称高度
        mNpcNameHeight = msg.readInt();         //NPC名称高度
        mUpstoneSuitSetMinLevel = msg.readInt();//升星装备有套装属性的最低级别

        mTradeLimitVcoinDay = msg.readInt();    //点卡交易最大数量
        mUpStoneFusionNum = msg.readInt();      //可融合升星石最大值

        mFeatherFusionNum = msg.readInt();      //可融合追忆之羽最大值

        mFeatherMaxLevel = msg.readInt();       //追忆之羽最大级别
        mMaxWarEmailNum = msg.readInt();       //战场排名前N人数

    }
    #endregion
    /// <summary>
    /// Reads thirty-one ints in the order of the keys below into a new dictionary. It then swaps
    /// the reference on mMainCharacter.mAchAttrib, so readers never see a half-filled dictionary.
    /// </summary>
    void netNotifyAchSysAttrib(ByteArray mMsg)
    {
        Dictionary<object, object> states = new Dictionary<object, object>();
        states.Add("maxhp", mMsg.readInt());
        states.Add("maxmp", mMsg.readInt());
        states.Add("ac", mMsg.readInt());
        states.Add("maxac", mMsg.readInt());
        states.Add("mac", mMsg.readInt());
        states.Add("maxmac", mMsg.readInt());
        states.Add("dc", mMsg.readInt());
        states.Add("maxdc", mMsg.readInt());
        states.Add("mc", mMsg.readInt());
        states.Add("maxmc", mMsg.readInt());
        states.Add("sc", mMsg.readInt());
        states.Add("maxsc", mMsg.readInt());
        states.Add("accuracy", mMsg.readInt());
        states.Add("dodge", mMsg.readInt());
        states.Add("crit", mMsg.readInt());
        states.Add("luck", mMsg.readInt());
        states.Add("antipalsy", mMsg.readInt());
        states.Add("xixueprob", mMsg.readInt());
        states.Add("xixuepres", mMsg.readInt());
        states.Add("hp_pres", mMsg.readInt());
        states.Add("mp_pres", mMsg.readInt());
        states.Add("ac_pres", mMsg.readInt());
        states.Add("acmax_pres", mMsg.readInt());
        states.Add("mac_pres", mMsg.readInt());
        states.Add("macmax_pres", mMsg.readInt());
        states.Add("dc_pres", mMsg.readInt());
        states.Add("dcmax_pres", mMsg.readInt());
        states.Add("mc_pres", mMsg.readInt());
        states.Add("mcmax_pres", mMsg.readInt());
        states.Add("sc_pres", mMsg.readInt());
        states.Add("scmax_pres", mMsg.readInt());
        lock (mMainCharacter.mAchAttrib)
        {
            mMainCharacter.mAchAttrib = states;
        }
    }
    void netNotifyAchieveChange(ByteArray mMsg)
    {
        int id = mMsg.readInt();
        int state = mMsg.readInt();
        int exp = mMsg.readInt();
        int flag = mMsg.readInt();
        lock (mMainCharacter.mAchList)
        {
            // A negative state removes the achievement without dispatching. Otherwise the entry is
            // inserted or replaced and dispatched.
            if (state >= 0)
            {
                Dictionary<object, object> states = new Dictionary<object, object>();
                states.Add("id", id);
                states.Add("state", state);
                states.Add("exp", exp);
                states.Add("flag", flag);
                int showflag = 0;
                /*(0具有动态完成状态，1具有动态追加弹出界面的状态，2已经追加弹出界面了））*/
                if (flag != 1)
                {
                    //动态完成，且没有追加
                    if (CheckBinary(state, 1) && !CheckBinary(state, 2))
                    {
                        //可以弹出来
                        showflag = 1;
                    }
                }
                states.Add("showflag", showflag);
                if (mMainCharacter.mAchList.ContainsKey(id))
                {
                    mMainCharacter.mAchList[id] = states;
                }
                else
                {
                    mMainCharacter.mAchList.Add(id, states);
                }
                dispatchMsg((int)NetMessageDef.MSG_NOTIFYACHIEVE, states, false);
            }
            else
            {
                if (mMainCharacter.mAchList.ContainsKey(id))
                    mMainCharacter.mAchList.Remove(id);
            }
        }
    }
    void netNotifyTitleUsed(ByteArray mMsg)
    {
        uint srcid;
        srcid = mMsg.readUnsignedInt();
        // Four title ids follow the uint source id on the wire, read as shorts.
        short[] titles = new short[4];
        titles[0] = (short)mMsg.readShort();
        titles[1] = (short)mMsg.readShort();
        titles[2] = (short)mMsg.readShort();
        titles[3] = (short)mMsg.readShort();

        lock (mMap.mGhosts)
        {
            if (mMap.mGhosts.ContainsKey(srcid.ToString()))
            {
                InterGhost mt = mMap.mGhosts[srcid.ToString()];
                mt.mUsedTitles = titles;
            }
        }

        
        // Dispatched even when the ghost is not on the map.
        dispatchMsg((int)NetMessageDef.MSG_NOTIFYUSERTITLE, srcid, false);
    }
    void netNotifyTitleChange(ByteArray mMsg)
    {
        int id = mMsg.readInt();
        int state = mMsg.readInt();
        int exptime = mMsg.readInt();
        int flag = mMsg.readInt();
        int isdel = mMsg.readInt();
        Dictionary<object, object> states = new Dictionary<object, object>();
        states.Add("id", id);
        states.Add("state", state);
        states.Add("exptime", exptime);
        states.Add("flag", flag);
        int showflag = 0;
        /*(0具有动态完成状态，1已经激活动态追加弹出界面的状态，2已经追加弹出界面了))*/
        if (flag != 1)
        {
            //动态完成，且没有追加
            if (!mMainCharacter.mTitleDic.ContainsKey(id))
            {
                //可以弹出来
                showflag = 1;
            }
        }
        states.Add("showflag", showflag);
        // For a known title, isdel 0 removes it, isdel 1 replaces it and any other value leaves it
        // unchanged. An unknown title is added whatever isdel says.
        if (mMainCharacter.mTitleDic.ContainsKey(id))
        {
            if (isdel == 0)
            {
                mMainCharacter.mTitleDic.Remove(id);
            }
            else if (isdel == 1)
            {
                mMainCharacter.mTitleDic[id] = states;
            }
        }
        else
        {
            mMainCharacter.mTitleDic.Add(id, states);
        }
        dispatchMsg((int)NetMessageDef.MSG_NOTIFYTITLE, states, false);
    }
    void netNotifyTitleSysAttributeChange(ByteArray mMsg)
    {
        // Uses the same thirty-one-field layout as netNotifyAchSysAttrib. The result is stored
        // without a lock and without a dispatch.
        Dictionary<object, object> states = new Dictionary<object, object>();
        states.Add("maxhp", mMsg.readInt());
        states.Add("maxmp", mMsg.readInt());
        states.Add("ac", mMsg.readInt());
        states.Add("maxac", mMsg.readInt());
        states.Add("mac", mMsg.readInt());
        states.Add("maxmac", mMsg.readInt());
        states.Add("dc", mMsg.readInt());
        states.Add("maxdc", mMsg.readInt());
        states.Add("mc", mMsg.readInt());
        states.Add("maxmc", mMsg.readInt());
        states.Add("sc", mMsg.readInt());
        states.Add("maxsc", mMsg.readInt());
        states.Add("accuracy", mMsg.readInt());
        states.Add("dodge", mMsg.readInt());
        states.Add("crit", mMsg.readInt());
        states.Add("luck", mMsg.readInt());
        states.Add("antipalsy", mMsg.readInt());
        states.Add("xixueprob", mMsg.readInt());
        states.Add("xixuepres", mMsg.readInt());
        states.Add("hp_pres", mMsg.readInt());
        states.Add("mp_pres", mMsg.readInt());
        states.Add("ac_pres", mMsg.readInt());
        states.Add("acmax_pres", mMsg.readInt());
        states.Add("mac_pres", mMsg.readInt());
        states.Add("macmax_pres", mMsg.readInt());
        states.Add("dc_pres", mMsg.readInt());
        states.Add("dcmax_pres", mMsg.readInt());
        states.Add("mc_pres", mMsg.readInt());
        states.Add("mcmax_pres", mMsg.readInt());
        states.Add("sc_pres", mMsg.readInt());
        states.Add("scmax_pres", mMsg.readInt());
        mMainCharacter.mTitleAttributeDic = states;
    }

    void netNotifyMapMeet(ByteArray mMsg)
    {
        InterGhost ig;
        uint id = mMsg.readUnsignedInt();
        lock (mMap.mGhosts)
        {
            // A known ghost is updated in place and keeps any fields not assigned here, such as
            // mIsMars when neither condition below holds. An unknown id gets a new InterGhost.
            // Both branches read the same fields in the same wire order.
            if (mMap.mGhosts.ContainsKey(id.ToString()))
            {
                //出现在视野里
                ig = mMap.mGhosts[id.ToString()];
                ig.mID = id;
                ig.mType = mMsg.readInt();
                ig.mName = readString(mMsg);
                ig.mCloth = mMsg.readInt();
                ig.mWeapon = mMsg.readInt();
                ig.mHair = mMsg.readInt();
                ig.mWing = mMsg.readInt();
                ig.mX = mMsg.readInt();
                ig.mY = mMsg.readInt();
                ig.mDir = mMsg.readInt();
                ig.mHp = mMsg.readInt();
                ig.mMaxHp = mMsg.readInt();
                ig.mShowFlags = mMsg.readInt();
                ig.mClientDoAction = mMsg.readInt();
                ig.mEquipEffect = mMsg.readInt();
                ig.mNameHeight = mMsg.readInt();

                // A user whose cloth value is above 100000000, or the local user's own type
                // (normalised to OBJECT_TYPE_USER), is flagged mIsMars.
                if (ig.mCloth > 100000000 && ig.mType == MsgDefine.OBJECT_TYPE_USER)
                {
                    ig.mIsMars = true;
                }
                if (ig.mType == MsgDefine.OBJECT_TYPE_USER_MYSELF)
                {
                    ig.mType = MsgDefine.OBJECT_TYPE_USER;
                    ig.mIsMars = true;
                }
                // A cloth value above 100000000 has at least nine decimal digits, which
                // MapMeetSpecialHander needs for its fixed-position substrings.
                if (ig.mCloth > 100000000)
                {
                    ig = MapMeetSpecialHander(ig);
                }
                mMap.mGhosts[ig.mID.ToString()] = ig;
                // The lock on mRemoveGhosts is taken inside the lock on mGhosts. Other code taking
                // both locks must keep this order to avoid a deadlock. Any pending removal for
                // this id is cancelled because the ghost is back in view.
                lock (mMap.mRemoveGhosts)
                {
                    mMap.mRemoveGhosts.Remove(ig.mID.ToString());
                }
            }
            else
            {
                ig = new InterGhost();
                ig.mID = id;
                ig.mType = mMsg.readInt();
                ig.mName = readString(mMsg);
                ig.mCloth = mMsg.readInt();
                ig.mWeapon = mMsg.readInt();
                ig.mHair = mMsg.readInt();
                ig.mWing = mMsg.readInt();
                ig.mX = mMsg.readInt();
                ig.mY = mMsg.readInt();
                ig.mDir = mMsg.readInt();
                ig.mHp = mMsg.readInt();
                ig.mMaxHp = mMsg.readInt();
                ig.mShowFlags = mMsg.readInt();
                ig.mClientDoAction = mMsg.readInt();
                ig.mEquipEffect = mMsg.readInt();
                ig.mNameHeight = mMsg.readInt();

                if (ig.mCloth > 100000000 && ig.mType == MsgDefine.OBJECT_TYPE_USER)
                {
                    ig.mIsMars = true;
                }
                if (ig.mType == MsgDefine.OBJECT_TYPE_USER_MYSELF)
                {
                    ig.mType = MsgDefine.OBJECT_TYPE_USER;
                    ig.mIsMars = true;
                }
                if (ig.mCloth > 100000000)
                {
                    ig = MapMeetSpecialHander(ig);
                }
                mMap.mGhosts.Add(ig.mID.ToString(), ig);
                lock (mMap.mRemoveGhosts)
                {
                    mMap.mRemoveGhosts.Remove(ig.mID.ToString());
                }
            }
        }

        // The ghost object is sent to listeners after both locks are released.
        dispatchMsg((int)NetMessageDef.MSG_NOTIFYMAPMEET, ig, false);


    }
    /// <summary>
    /// 设置幻形的衣服和武器模型id，以及ini里存储的自己装备id
    /// </summary>
    /// <param name="ig"></param>
    /// <param name="clothItemID"></param>
    /// <param name="weaponItemID"></param>
    void SetIGClothAndWeapon(InterGhost ig, int clothItemID, int weaponItemID)
    {
        // A known item id swaps in its resource id. An unknown id leaves ig.mCloth or ig.mWeapon
        // at its encoded value and stores the item id in the matching mSave field.
        if (mItemDesp2.ContainsKey(clothItemID))
            ig.mCloth = mItemDesp2[clothItemID].mResourceID;
        else
            ig.mSaveClothItemID = clothItemID;
        if (mItemDesp2.ContainsKey(weaponItemID))
            ig.mWeapon = mItemDesp2[weaponItemID].mResourceID;
        else
            ig.mSaveWeaponItemID = weaponItemID;
    }

    /// <summary>
    /// 特殊出现,这儿完成职业,翅膀等相关信息
    /// </summary>
    /// <param name="ig"></param>
    InterGhost MapMeetSpecialHander(InterGhost ig)
    {
        // Reads the decimal digits of mCloth by position. Digit 0 sets job and gender, digit 1 is
        // the wing/mount type, digits 2-4 are the item offset, digits 5-6 the wing and digits 7-8
        // the mount. For example, 210450307 gives job 100, gender 201 (+5000), type 1, offset 45,
        // wing 3 and mount 7, so the cloth item is 30000+0+5000+45 = 35045 and the weapon 20045.
        // The ghost is changed in place and returned.
        int nJobAdd = 0;
        int nGenderAdd = 0;
        int nClothItemAdd = 0;
        ig.mSpecialMonster = true;
        // A leading digit outside 1-6 leaves mGhostJob and mGhostGender unchanged. Even leading
        // digits mean gender 201, which adds 5000 to the cloth item id.
        switch (ig.mCloth.ToString().Substring(0, 1))
        {
            case "1":
                ig.mGhostJob = 100;
                ig.mGhostGender = 200;
                break;
            case "2":
                ig.mGhostJob = 100;
                ig.mGhostGender = 201;
                nGenderAdd = 5000;
                break;
            case "3":
                ig.mGhostJob = 101;
                ig.mGhostGender = 200;
                break;
            case "4":
                ig.mGhostJob = 101;
                ig.mGhostGender = 201;
                nGenderAdd = 5000;
                break;
            case "5":
                ig.mGhostJob = 102;
                ig.mGhostGender = 200;
                break;
            case "6":
                ig.mGhostJob = 102;
                ig.mGhostGender = 201;
                nGenderAdd = 5000;
                break;
        }

        string strWingMountType = ig.mCloth.ToString().Substring(1, 1);
        string strClothItem = ig.mCloth.ToString().Substring(2, 3);
        // A failed parse leaves the target at 0.
        int.TryParse(strClothItem, out nClothItemAdd);
        int.TryParse(ig.mCloth.ToString().Substring(5, 2), out ig.mWing);
        //BYTE由于强制转换会溢出
        int.TryParse(ig.mCloth.ToString().Substring(7, 2), out ig.mMount);
        // Types 3 and 4 use the 430000/420000 item ranges instead of 30000/20000. Types 2 and 4
        // also set mZhanShenSpecial. Any other type leaves mCloth and mWeapon as received.
        switch (strWingMountType)
        {
            case "0":
                {
                    int tmpItemID = 30000 + nGenderAdd + nClothItemAdd;
                    int tmpWeaponItemID = 20000 + nJobAdd + nClothItemAdd;
                    SetIGClothAndWeapon(ig, tmpItemID, tmpWeaponItemID);
                }
                break;
            case "1":
                {
                    int tmpItemID = 30000 + nJobAdd + nGenderAdd + nClothItemAdd;
                    int tmpWeaponItemID = 20000 + nJobAdd + nClothItemAdd;
                    SetIGClothAndWeapon(ig, tmpItemID, tmpWeaponItemID);
                }
                break;
            case "2":
                {
                    int tmpItemID = 30000 + nJobAdd + nGenderAdd + nClothItemAdd;
                    int tmpWeaponItemID = 20000 + nJobAdd + nClothItemAdd;
                    SetIGClothAndWeapon(ig, tmpItemID, tmpWeaponItemID);
                    ig.mZhanShenSpecial = 1;
                }
                break;
            case "3":
                {
                    int tmpItemID = 430000 + nJobAdd + nGenderAdd + nClothItemAdd;
                    int tmpWeaponItemID = 420000 + nJobAdd + nClothItemAdd;
                    SetIGClothAndWeapon(ig, tmpItemID, tmpWeaponItemID);
                }
                break;
            case "4":
                {
                    int tmpItemID = 430000 + nJobAdd + nGenderAdd + nClothItemAdd;
                    int tmpWeaponItemID = 420000 + nJobAdd + nClothItemAdd;
                    SetIGClothAndWeapon(ig, tmpItemID, tmpWeaponItemID);
                    ig.mZhanShenSpecial = 1;
                }
                break;
        }
        return ig;
        
    }

    /// <summary>
    /// Tests the bit at rightPosition counted from 1 at the least significant end, using the binary
    /// string form. For example, CheckBinary(5, 2) sees "101", and character 1 is '0', so it
    /// returns false. A position past the string length returns false. rightPosition must be at
    /// least 1, because 0 would index one past the end of the string.
    /// </summary>
    bool CheckBinary(int intFlag, int rightPosition)
    {
        string binaryFlag = System.Convert.ToString(intFlag, 2);
        return (binaryFlag.Length >= rightPosition) && (binaryFlag[binaryFlag.Length - rightPosition] == '1');
    }
    void netNotifyVipInfo(ByteArray msg)
    {
        // Wire order is level, next requirement, level requirement, then the description string.
        Dictionary<object, object> states = new Dictionary<object, object>();
        states.Add("level", msg.readInt());
        states.Add("nextreq", msg.readInt());
        states.Add("levelreq", msg.readInt());
        states.Add("desp", readString(msg));
        dispatchMsg((int)NetMessageDef.MSG_NOTIFYVIPINFO, states, false);
    }

    void netNotifyVipDrawStatus(ByteArray msg)
    {
        Dictionary<object, object> states = new Dictionary<object, object>();
        states.Add("draw", msg.readInt());
        dispatchMsg((int)NetMessageDef.MSG_NOTIFYVIPDRAWSTAUTS, states, false);
    }

    void netNotifyIfVip(ByteArray msg)
    {
        Dictionary<object, object> states = new Dictionary<object, object>();
        states.Add("level", msg.readInt());
        dispatchMsg((int)NetMessageDef.MSG_IFVIPHAVE_SHOWBONUSDIALOG, states, false);
    }
    void netNotifyHaveNoVipProps(ByteArray msg)
    {
        Dictionary<object, object> states = new Dictionary<object, object>();
        states.Add("havevipprop", msg.readInt());
        dispatchMsg((int)NetMessageDef.MSG_HAVENOVIPPROPS, states, false);
    }

    /// <summary>
    /// 瞬移到达时的通知
    /// </summary>
    /// <param name="msg"></param>
    private void netNotifyGotoEnd(ByteArray msg)
    {
        string result = readString(msg);
    }

    private void netNotifyFreeDirectFly(ByteArray msg)//域飞
    {
        // Only stored. No event is raised.
        mFreeDirectFly = msg.readInt();
    }

    private void netNotifyListTalkList(ByteArray msg)
    {
        string str = readString(msg);
        dispatchMsg((int)pe.EM_INTER_NOTIFY_USER_LIST_TALK_LIST, str, false);
    }
    private void netNotifyListTalkContent(ByteArray msg)
    {
        string str = readString(msg);
        dispatchMsg((int)pe.EM_INTER_NOTIFY_LIST_TALK_CONTENT, str, false);
    }
    /// <summary>
    /// Key "m" holds the text and "seed" the int that follows it.
    /// </summary>
    private void netNotifyListTalkTitle(ByteArray msg)
    {
        Dictionary<object, object> states = new Dictionary<object, object>();
        states.Add("m", readString(msg));
        states.Add("seed", msg.readInt());
        dispatchMsg((int)pe.EM_INTER_NOTIFY_LIST_TALK_TITLE, states, false);
    }

    /// <summary>
    /// 给界面发送一条高亮提示
    /// </summary>
    /// <param name="msg"></param>
    private void netNotifyGuiShowMergeEquip(ByteArray msg)  //同服，匹配装备
    {
        Dictionary<object, object> states = new Dictionary<object, object>();
        states.Add("target_id", msg.readInt());//目标装备itemid
        states.Add("seed", msg.readInt());//目标装备强八
        // Six id/count pairs are read interleaved, then split into two parallel lists, so index k
        // of need_id goes with index k of need_upd. The info string comes after all six pairs.
        List<object> obj = new List<object>();
        List<object> tiao = new List<object>();
        for (int i = 0; i < 6; i++)
        {
            obj.Add(msg.readInt());//所需材料itemid
            tiao.Add(msg.readInt());//所需材料的数量
        }
        states.Add("need_id", obj);
        states.Add("need_upd", tiao);
        states.Add("info", readString(msg));
        dispatchMsg((int)pe.EM_INTER_GUI_SHOW_MERGE_EQUIP, states, false);
    }
    private void netNotifyHighFocus(ByteArray msg)
    {
        // Wire order is window, text, x, y, then the item name.
        Dictionary<object, object> states = new Dictionary<object, object>();
        states.Add("window", msg.readInt());
        states.Add("txt", readString(msg));
        states.Add("xx", msg.readInt());
        states.Add("yy", msg.readInt());
        states.Add("goodname", readString(msg));
        dispatchMsg((int)pe.EM_INTER_NOTIFY_HIGH_FOCUS, states, false);
    }

    private void netResProtectItem(ByteArray msg)
    {
        // The int is forwarded unchanged as the payload.
        int num = msg.readInt();
        dispatchMsg((int)NetMessageDef.MSG_CHRIS_RESPROTECTITEM, num, false);
    }
    #endregion
}
