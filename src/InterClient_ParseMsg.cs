/*
 * Decodes one inbound gateway message. The first short selects a command, and each case then reads
 * that command's fields from the same ByteArray cursor in a fixed order. The results go into
 * client state such as mMainCharacter, mMap.mGhosts, mGuildList, mChatHistroy and the mDelayMsg
 * queue, and listeners are then told through dispatchMsg or MsgDispatch.SendMsg. Many codes hand
 * the cursor to a net* helper that reads the rest of the body itself. The ghost table, the delayed
 * queue and the per-map lists are changed under lock, and some cases rely on earlier messages: map
 * connection, safe-area and mini-map entries go into lists that GATE_SMYMOVE recreates, and guild
 * list items need GATE_CREQGUILDLIST to empty the list first.
 */
using System;
using System.Collections.Generic;
using AFEngine;
using UnityEngine;

public partial class InterClient : MonoBehaviour
{
    /// <summary>
    /// Expects the cursor at the start of a message. Every case reads in sequence, so the order and
    /// width of each read (readShort, readInt, readInt64, readUnsignedInt, readString) must match
    /// the server layout exactly. Reading one field too many or too few shifts every later field of
    /// that message. Codes with no case here go unread to S_C_OnNewMessageReceived.
    /// </summary>
    void ParseMsg(InterMsg.ByteArray mMsg)
    {
        // Holds the code read once at the top, so every case and the final mLastCommand write use
        // the same value.
        int Command;
        // Shared by many cases, but each one that builds a record assigns a new dictionary before
        // filling it. A record already handed to dispatchMsg, kept in mChatHistroy or queued in
        // mDelayMsg is therefore not changed by a later message.
        Dictionary<object, object> mDic;
        // Scratch id used by GATE_RESULT_KO and code 16215. It is a uint because it comes from
        // readUnsignedInt, and the ghost table key is its decimal string.
        uint mTempID;
        // mCount holds the element count read from the message, and i is the shared loop index of
        // the list cases.
        int mCount, i;
        // Used only by the guild cases, and null again on every call.
        InterMsg.InterGuild mGuild = null;

        // readShort consumes the command code, so each case starts reading at the first body
        // field.
        switch (Command = mMsg.readShort())
        {
            case InterMsg.MsgDefine.GATE_CKEY:
                {
                    // The error code goes to listeners unchanged, and no client state is touched.
                    int iErr = mMsg.readInt();
                    dispatchMsg(Command, iErr);
                }
                break;
            case InterMsg.MsgDefine.GATE_SINFO:
                {
                    // The session id is kept in mSessionID as well as dispatched, so it stays
                    // available after this call returns.
                    mSessionID = readString(mMsg);
                    dispatchMsg(Command, mSessionID);
                }
                break;
            case InterMsg.MsgDefine.GATE_CPING: {
                    int iErr = mMsg.readInt();
                    // Only a code of 100 records the ping time, bumps the reply count and answers
                    // with CMSG_PING_FINISH. Any other code skips all of that but is still
                    // dispatched, so listeners see the value either way.
                    if (iErr == 100)
                    {
                        //Ping成功了
                        startdt = DateTime.Now.ToLocalTime();
                        // mPingTick uses the same getcurtime() clock as the other tick fields, so
                        // it can be compared with them.
                        mPingTick = getcurtime();
                        // mPingWatchDog goes up by one on each such reply and back to 0 only in
                        // GATE_CPINGCHECK, so it counts replies since the last check.
                        mPingWatchDog += 1;
                        // The finish message is built and sent before the dispatch below, so it is
                        // already on its way when listeners run.
                        InterMsg.ByteArray msg = BuildBA(InterMsg.GateMsgDefine.CMSG_PING_FINISH);
                        SendMsg(msg);
                    }

                    dispatchMsg(Command, iErr);
                }
                break;

            case InterMsg.MsgDefine.GATE_CHARLIST:
                {
                    // The first int is stored together with the current getcurtime() in
                    // mCharListChinaLimitTick, which pairs the value with the moment it arrived.
                    mCharListChinaLimit = mMsg.readInt();
                    mCharListChinaLimitTick = getcurtime();
                    int c = mMsg.readInt();
                    // The old list is emptied before reading, so afterwards it holds only this
                    // message's characters. A count of 0 leaves it empty and dispatches 0.
                    mCharList.RemoveRange(0, mCharList.Count);
                    // Each character is six fields in this order: a 64-bit role id, level, job,
                    // gender, online flag and name. A count that is larger than the number of
                    // records sent would read into the next bytes.
                    for (i = 0; i < c; i++)
                    {
                        InterMsg.InterChar n = new InterMsg.InterChar();
                        n.mRoleID = mMsg.readInt64();
                        n.mLevel = mMsg.readInt();
                        n.mJob = mMsg.readInt();
                        n.mGender = mMsg.readInt();
                        n.mOnline = mMsg.readInt();
                        n.mName = readString(mMsg);
                        mCharList.Add(n);
                    }

                    // Listeners get only the count, so they read the characters from mCharList.
                    dispatchMsg(Command, c);
                }
                break;
            case InterMsg.MsgDefine.GATE_CMAKECHAR:
                {
                    // The 64-bit id becomes Global.CurrentRoleID before the result code is looked
                    // at, so it is set even when iRet reports a failure.
                    long lPlayerId = mMsg.readInt64();
                    int iRet = mMsg.readInt();
                    Global.CurrentRoleID = lPlayerId;
                    Debug.Log("cResCreateCharacter---> " + Global.CurrentRoleID.ToString());
                    // The returned name is read after the result and before the creation time,
                    // matching the layout of this reply.
                    string strRetName = readString(mMsg);
                    // The creation time goes straight into mMainCharacter. Only the result and the
                    // returned name travel in the dispatched dictionary, under the keys "result"
                    // and "resname".
                    mMainCharacter.mCreatTime = mMsg.readUnsignedInt();
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    dict.Add("result", iRet);
                    dict.Add("resname", strRetName);
                    dispatchMsg(Command, dict);
                }
                break;

            case InterMsg.MsgDefine.GATE_CGAMESTART:
                {
                    int ret = mMsg.readInt();
                    // The start result is forwarded as a plain int, and no state changes.
                    dispatchMsg(Command, ret);
                }
                break;

            case InterMsg.MsgDefine.GATE_SMYINFO:
                {
                    // The whole record is read field by field into mMainCharacter. Every read must
                    // keep its wire width, because one wrong width misaligns everything after it,
                    // down to mLoadtime, mCreatTime and the NeiGong pair at the end.
                    mMainCharacter.mName = readString(mMsg);
                    mMainCharacter.mID = mMsg.readUnsignedInt();
                    // mTempSrcId gets the same id, so code reading it sees the character's own id
                    // once this message is handled.
                    mTempSrcId = mMainCharacter.mID;
                    mMainCharacter.mX = mMsg.readInt();
                    mMainCharacter.mY = mMsg.readInt();
                    mMainCharacter.mDir = mMsg.readInt();
                    mMainCharacter.mCloth = mMsg.readInt();
                    mMainCharacter.mWeapon = mMsg.readInt();
                    mMainCharacter.mHair = mMsg.readInt();
                    mMainCharacter.mWing = mMsg.readInt();
                    //主角经验从 readInt 改为 readInt64
                    mMainCharacter.mExperience = mMsg.readInt64();
                    // Level, hp and mp values follow experience, each as a 32-bit int.
                    mMainCharacter.mLevel = mMsg.readInt();
                    mMainCharacter.mHp = mMsg.readInt();
                    mMainCharacter.mMaxHp = mMsg.readInt();
                    mMainCharacter.mMp = mMsg.readInt();
                    mMainCharacter.mMaxMp = mMsg.readInt();
                    mMainCharacter.mBurden = mMsg.readInt();
                    mMainCharacter.mJob = mMsg.readInt();
                    mMainCharacter.mGender = mMsg.readInt();
                    mMainCharacter.mClientDoAction = mMsg.readInt();
                    mMainCharacter.mEquipEffect = mMsg.readInt();
                    mMainCharacter.mVcoinAccu = mMsg.readInt();
                    mMainCharacter.mVip = mMsg.readInt();
                    mMainCharacter.mVipDraw = mMsg.readInt();
                    mMainCharacter.timelevel = mMsg.readInt();
                    mMainCharacter.yuanshenlevel = mMsg.readInt();
                    mMainCharacter.mRemainTimeTipEquipt = mMsg.readInt();
                    // The ghost gender and job mirror the real ones and the type is forced to
                    // GHOST_TYPE_SELF, so this record can sit in the ghost table next to other
                    // characters and be told apart from them.
                    mMainCharacter.mGhostGender = mMainCharacter.mGender;
                    mMainCharacter.mGhostJob = mMainCharacter.mJob;
                    mMainCharacter.mType = InterMsg.GhostTypeDefine.GHOST_TYPE_SELF; //999;
                    mMainCharacterName = mMainCharacter.mName;
                    // mLoadtime, mCreatTime and the NeiGong pair are read after the name has been
                    // copied to mMainCharacterName. Copying the name consumes no bytes, so the
                    // read order is unchanged.
                    mMainCharacter.mLoadtime = mMsg.readInt();
                    // Creation time is unsigned here, as in GATE_CMAKECHAR.
                    mMainCharacter.mCreatTime = mMsg.readUnsignedInt();

                    mMainCharacter.mNeiGong = mMsg.readInt();
                    mMainCharacter.mMaxNeiGong = mMsg.readInt();
                    // The main character goes into the ghost table under its id string only when
                    // that key is absent. An entry already stored for the id is left in place.
                    lock (mMap.mGhosts)
                    {
                        if (!mMap.mGhosts.ContainsKey(mMainCharacter.mID.ToString()))
                        {
                            mMap.mGhosts[mMainCharacter.mID.ToString()] = (InterMsg.InterGhost)mMainCharacter;
                        }
                    }


                    // Slave skills start empty on every GATE_SMYINFO. GATE_ADD_SJ_SKILL and
                    // GATE_DEL_SJ_SKILL later write into this dictionary, so they depend on this
                    // message having arrived first.
                    mMainCharacter.mSlaveSkills = new Dictionary<int, object>();
                    // The main character object itself is dispatched, so listeners see the values
                    // just stored.
                    dispatchMsg(Command, mMainCharacter);
                }
                break;
            case InterMsg.MsgDefine.GATE_SMYTOTALINFO:
                {
                    // The totals overwrite the current values in place. mMaxHp, mMaxMp, mBurden,
                    // mVip and the NeiGong pair replace what GATE_SMYINFO set.
                    mMainCharacter.mMaxHp = mMsg.readInt();
                    mMainCharacter.mMaxMp = mMsg.readInt();
                    mMainCharacter.mMaxBurden = mMsg.readInt();
                    mMainCharacter.mBurden = mMsg.readInt();
                    mMainCharacter.mMaxLoad = mMsg.readInt();
                    mMainCharacter.mLoad = mMsg.readInt();
                    mMainCharacter.mMaxBrawn = mMsg.readInt();
                    mMainCharacter.mBrawn = mMsg.readInt();
                    mMainCharacter.mMaxAC = mMsg.readInt();
                    mMainCharacter.mAC = mMsg.readInt();
                    mMainCharacter.mMaxMAC = mMsg.readInt();
                    mMainCharacter.mMAC = mMsg.readInt();
                    mMainCharacter.mMaxDC = mMsg.readInt();
                    mMainCharacter.mDC = mMsg.readInt();
                    mMainCharacter.mMaxMC = mMsg.readInt();
                    mMainCharacter.mMC = mMsg.readInt();
                    mMainCharacter.mMaxSC = mMsg.readInt();
                    mMainCharacter.mSC = mMsg.readInt();
                    mMainCharacter.mAccuracy = mMsg.readInt();
                    mMainCharacter.mDodge = mMsg.readInt();
                    mMainCharacter.mCritRate = mMsg.readInt();
                    mMainCharacter.mLuckyValue = mMsg.readInt();
                    mMainCharacter.mVip = mMsg.readInt();
                    mMainCharacter.mAngerMax = mMsg.readInt();
                    mMainCharacter.mShenshi = mMsg.readInt();
                    mMainCharacter.mZhenqi = mMsg.readInt();
                    // oldAllce is captured before mAllce is overwritten and newAllce after it, so
                    // listeners can compare the two. For example, 120 before and 150 after is a
                    // rise of 30.
                    mDic = new Dictionary<object, object>();
                    mDic.Add("oldAllce", mMainCharacter.mAllce);
                    mMainCharacter.mAllce = mMsg.readInt();
                    // The NeiGong pair and the three values after it come after mAllce in the
                    // layout, so they are read only once mAllce is in.
                    mMainCharacter.mNeiGong = mMsg.readInt();
                    mMainCharacter.mMaxNeiGong = mMsg.readInt();
                    //叛逆装备属性
                    mMainCharacter.mCritical = mMsg.readInt();
                    mMainCharacter.mDeCrit = mMsg.readInt();
                    mMainCharacter.mCritInjureFree = mMsg.readInt();
                    mDic.Add("newAllce", mMainCharacter.mAllce);
                    // Only the before and after values are dispatched, so listeners read every
                    // other total from mMainCharacter.
                    dispatchMsg(Command, mDic);
                }
                break;
            case InterMsg.MsgDefine.GATE_RESULT_KO:
                {
                    // The first int selects the layout. Below GATE_MAX_IDNUM it is the main
                    // character's reborn level, followed by the full reborn block. At or above it,
                    // it carries a level offset by GATE_MAX_IDNUM, and only a ghost id follows.
                    mCount = mMsg.readInt();
                    if(mCount < InterMsg.MsgDefine.GATE_MAX_IDNUM)
                    {
                        mMainCharacter.mRebornLevel = mCount;
                        // This branch reads 27 more ints in fixed order and then dispatches null,
                        // so listeners read every value from mMainCharacter.
                        mMainCharacter.mRebornPropsPoint = mMsg.readInt();
                        mMainCharacter.mDCReb = mMsg.readInt();
                        mMainCharacter.mMCReb = mMsg.readInt(); 
                        mMainCharacter.mSCReb = mMsg.readInt();
                        mMainCharacter.mACReb = mMsg.readInt();
                        mMainCharacter.mMACReb = mMsg.readInt();
                        mMainCharacter.mAccuracyReb = mMsg.readInt();
                        mMainCharacter.mDodgeReb = mMsg.readInt();
                        mMainCharacter.mHPMAXReb = mMsg.readInt();
                        mMainCharacter.mMPMAXReb = mMsg.readInt();
                        mMainCharacter.mRebornSuccessProb = mMsg.readInt();
                        mMainCharacter.mGiftRebornTimes = mMsg.readInt();
                        mMainCharacter.mRemainRebornTimes = mMsg.readInt();
                        mMainCharacter.mRebornNeedGameMoney = mMsg.readInt();
                        mMainCharacter.mRebornNeedVCoin = mMsg.readInt();
                        mMainCharacter.mNeedLevel = mMsg.readInt();
                        mMainCharacter.mDownLevel = mMsg.readInt(); 
                        mMainCharacter.mAddAttrPoint = mMsg.readInt();
                        mMainCharacter.IncrDCPoint = mMsg.readInt();
                        mMainCharacter.IncrMCPoint = mMsg.readInt();
                        mMainCharacter.IncrSCPoint = mMsg.readInt();
                        mMainCharacter.IncrACPoint = mMsg.readInt();
                        mMainCharacter.IncrMACPoint = mMsg.readInt();
                        mMainCharacter.IncrHPMAXPoint = mMsg.readInt();
                        mMainCharacter.IncrMPMAXPoint = mMsg.readInt();
                        mMainCharacter.IncrAccuracyPoint = mMsg.readInt();
                        mMainCharacter.IncrDodgePoint = mMsg.readInt();
                        // The reborn block is dispatched with no payload.
                        dispatchMsg(Command,null);

                    }
                    else
                    {
                        // With an id of 0 the level goes to mMainCharacter and nothing is
                        // dispatched. Otherwise the ghost with that id gets it and is dispatched.
                        // For example, a first int of GATE_MAX_IDNUM + 3 stores reborn level 3.
                        mTempID = mMsg.readUnsignedInt();
                        if (mTempID == 0)
                        {
                            if (mMainCharacter != null)
                            {
                                mMainCharacter.mRebornLevel = mCount - InterMsg.MsgDefine.GATE_MAX_IDNUM;
                            }
                        }
                        else
                        {
                            lock (mMap.mGhosts)
                            {
                                // A ghost missing from the table is skipped, and in that case
                                // nothing is dispatched.
                                if (mMap.mGhosts != null && mMap.mGhosts.ContainsKey(mTempID.ToString()))
                                {
                                    mMap.mGhosts[mTempID.ToString()].mRebornLevel = mCount - InterMsg.MsgDefine.GATE_MAX_IDNUM;

                                    dispatchMsg(Command, mTempID);
                                }
                            }
                        }
                    }
                }
                break;
            case InterMsg.MsgDefine.GATE_RESULT_STR:
                {
                    // These three values are stored with no dispatch, so nothing is notified of
                    // the change here.
                    mMainCharacter.timelevel = mMsg.readInt();
                    mMainCharacter.yuanshenlevel = mMsg.readInt();
                    mMainCharacter.mRemainTimeTipEquipt = mMsg.readInt();
                }
                break;
            case InterMsg.MsgDefine.GATE_SMYMOVE:
                {
                    // Queued delayed records are dropped before the new map data is read, so
                    // mDelayMsg starts empty for the new map.
                    lock (mDelayMsg) { mDelayMsg.RemoveRange(0, mDelayMsg.Count); }
                    // The map id comes first, then the main character's position and direction,
                    // then the mini-map id, file and name. The flags, mask type and weather come
                    // after these.
                    mMap.mMap_ID = readString(mMsg);
                    mMainCharacter.mX = mMsg.readInt();
                    mMainCharacter.mY = mMsg.readInt();
                    mMainCharacter.mDir = mMsg.readInt();
                    mMap.mMiniMapID = mMsg.readInt();
                    mMap.mMapFile = readString(mMsg);
                    mMap.mName = readString(mMsg);
                    // Bit 0 of iFlags sets mRunMonster and bit 1 sets mRunPlayer, and the other
                    // bits are ignored. For example, 3 sets both, 2 sets only mRunPlayer and 0
                    // clears both.
                    Int32 iFlags = mMsg.readInt();
                    mMap.mMaskType = mMsg.readInt();
                    mMap.mWeather = mMsg.readInt();

                    if ((iFlags & 1) != 0)
                    {
                        mMap.mRunMonster = true;
                    }
                    else
                    {
                        mMap.mRunMonster = false;

                    }
                    if ((iFlags & 2) != 0)
                    {
                        mMap.mRunPlayer = true;
                    }
                    else
                    {
                        mMap.mRunPlayer = false;
                    }

                    // The per-map lists are replaced with new empty ones. The connection,
                    // safe-area, mini-NPC and mini-monster cases add to these later, and only
                    // entries whose map id matches mMap_ID.
                    mMap.mConn = new List<object>();
                    mMap.mSafeArea = new List<InterMsg.InterMapSafeArea>(); 
                    mMap.mMiniNpc = new List<InterMsg.InterMapMiniNpc>(); //m1090-13350814
                    mMap.mMiniMonster = new List<InterMsg.InterMapMiniMonster>(); //m1090-13350814
                    mMap.mMiniGhosts = new Dictionary<object, InterMsg.InterGhost>();   //小地图上的人物，专属主角
                    // The whole map object is dispatched after the lists are reset, so listeners
                    // see empty lists at this point.
                    dispatchMsg(Command, mMap);
                }
                break;
            case InterMsg.MsgDefine.GATE_SOTHERMOVE:
                {
                    // The rest of the body is read by netNotifyMapMeet.
                    netNotifyMapMeet(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_SEXIT:
                {
                    // The current map id is kept in mLastMap_ID before it is cleared and the
                    // position is reset to 0,0. No fields are read.
                    mMap.mLastMap_ID = mMap.mMap_ID;
                    mMap.mMap_ID = "";
                    mMainCharacter.mX = 0;
                    mMainCharacter.mY = 0;

                    // Listeners get null and read the cleared state from mMap and mMainCharacter.
                    dispatchMsg(Command, null);
                }
                break;
            case InterMsg.MsgDefine.GATE_SLEAVE:
                {
                    uint leaveId = mMsg.readUnsignedInt();
                    // Listeners are told before the ghost is removed, so they can still find it in
                    // mMap.mGhosts.
                    dispatchMsg(Command, leaveId);
                    lock (mMap.mGhosts)
                    {
                        if (mMap.mGhosts.ContainsKey(leaveId.ToString()))
                        {
                            // A departing ghost moves into mRemoveGhosts unless that id is already
                            // there. The locks are taken in the order mGhosts, then mRemoveGhosts.
                            InterMsg.InterGhost g = mMap.mGhosts[leaveId.ToString()];
                            mMap.mGhosts.Remove(leaveId.ToString());
                            lock (mMap.mRemoveGhosts)
                            {
                                if (mMap.mRemoveGhosts != null && !mMap.mRemoveGhosts.ContainsKey(leaveId.ToString()))
                                {
                                    mMap.mRemoveGhosts.Add(leaveId.ToString(), g);
                                }
                            }
                        }
                    }
                }
                break;

            //聊天
            case InterMsg.MsgDefine.GATE_SMAP_CHAT:
                {
                    // Each chat case builds a fresh record, appends it to mChatHistroy, dispatches
                    // it and then trims the history. The keys and the order of the srcid, vipflag
                    // and name reads differ by channel.
                    mDic = new Dictionary<object, object>();
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    mDic.Add("name", readString(mMsg));
                    mDic.Add("msg", readString(mMsg));
                    mDic.Add("type", InterMsg.PromptString.cChatMap);
                    mChatHistroy.Add(mDic);
                    dispatchMsg(Command, mDic);
                    // History is capped at 300. Adding the 301st record makes Count 301, so the
                    // oldest record is removed and 300 remain. The trim runs after dispatch, so
                    // listeners can see 301 entries during the call.
                    if (mChatHistroy.Count > 300) { mChatHistroy.RemoveRange(0, 1); }
                }
                break;
            case InterMsg.MsgDefine.GATE_SHORN_CHAT:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    // Horn chat reads vipflag before the name, while private chat reads the name
                    // first.
                    mDic.Add("vipflag",mMsg.readInt());
                    mDic.Add("name", readString(mMsg));
                    mDic.Add("msg", readString(mMsg));
                    mDic.Add("type", InterMsg.PromptString.cChatHorn);
                    mChatHistroy.Add(mDic);
                    dispatchMsg(Command, mDic);
                    if (mChatHistroy.Count > 300) { mChatHistroy.RemoveRange(0, 1); }
                }
                break;
            case InterMsg.MsgDefine.GATE_SWORLD_CHAT:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    mDic.Add("vipflag", mMsg.readInt());
                    mDic.Add("name", readString(mMsg));
                    mDic.Add("msg", readString(mMsg));
                    mDic.Add("type", InterMsg.PromptString.cChatWorld);
                    // The check value is the last field of a world chat message. It is read after
                    // type is set, which consumes no bytes.
                    mDic.Add("check", mMsg.readInt());
                    mChatHistroy.Add(mDic);
                    dispatchMsg(Command, mDic);
                    if (mChatHistroy.Count > 300) { mChatHistroy.RemoveRange(0, 1); }
                }
                break;
            case InterMsg.MsgDefine.GATE_SPRIVATE_CHAT:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    mDic.Add("name", readString(mMsg));
                    // Private chat reads srcid, then name, then vipflag, then the text.
                    mDic.Add("vipflag",mMsg.readInt());
                    mDic.Add("msg", readString(mMsg));
                    mDic.Add("type", InterMsg.PromptString.cChatPrivate);
                    mChatHistroy.Add(mDic);
                    dispatchMsg(Command, mDic);
                    if (mChatHistroy.Count > 300) { mChatHistroy.RemoveRange(0, 1); }
                }
                break;
            case InterMsg.MsgDefine.GATE_SGUILD_CHAT:
                {
                    mDic = new Dictionary<object, object>();
                    // Guild chat carries no sender id, only name, vipflag and text, followed by a
                    // type int.
                    mDic.Add("name", readString(mMsg));
                    mDic.Add("vipflag", mMsg.readInt());
                    mDic.Add("msg", readString(mMsg));
                    mDic.Add("type", InterMsg.PromptString.cChatGuild);
                    // guildType picks where the record goes: 0 goes to history and listeners, 10
                    // only to the system message panel, and 11 to both. Any other value is read
                    // but the record is neither stored nor shown.
                    int guildType = mMsg.readInt();
                    if (guildType == 0)
                    {
                        mChatHistroy.Add(mDic);
                        dispatchMsg(Command, mDic);
                        if (mChatHistroy.Count > 300) { mChatHistroy.RemoveRange(0, 1); }
                    }
                    else if (guildType == 10)
                    {
                        // Type 10 bypasses mChatHistroy, so it is not counted against the 300 cap.
                        Global.uiMsgReceive._ChatMessage.SystemMessageAdd(mDic);
                    }else if (guildType == 11)
                    {
                        mChatHistroy.Add(mDic);
                        dispatchMsg(Command, mDic);
                        if (mChatHistroy.Count > 300) { mChatHistroy.RemoveRange(0, 1); }
                        Global.uiMsgReceive._ChatMessage.SystemMessageAdd(mDic);
                    }
                }
                break;

            case InterMsg.MsgDefine.GATE_SDIRECT:
                {
                    // The id is boxed as a uint and the direction as an int. The casts below unbox
                    // with the same types, since unboxing to any other type throws
                    // InvalidCastException.
                    mDic = new Dictionary<object, object>();
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    mDic.Add("dir", mMsg.readInt());
                    lock (mMap.mGhosts)
                    {
                        // The ghost table is keyed by the id's decimal string, so ToString() on
                        // the boxed uint gives the same key used elsewhere. For example, 4051
                        // becomes "4051".
                        if (mMap.mGhosts.ContainsKey(mDic["srcid"].ToString()))
                        {
                            mMap.mGhosts[mDic["srcid"].ToString()].mDir = (int)mDic["dir"];
                        }
                    }
                    // The direction is dispatched even when the ghost is unknown.
                    dispatchMsg(Command, mDic);
                }
                break;
            case InterMsg.MsgDefine.GATE_SJUMP:
                {
                    // Jump fields arrive as newx, dir, srcid and newy, then a mode int that is
                    // read only to move the cursor and is not kept.
                    mDic = new Dictionary<object, object>();
                    mDic.Add("newx", mMsg.readInt());
                    mDic.Add("dir", mMsg.readInt());
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    mDic.Add("newy", mMsg.readInt());
                    Int32 iJumpMode = mMsg.readInt();

                    lock (mMap.mGhosts)
                    {
                        string sjumpid = mDic["srcid"].ToString();
                        // Only a known ghost is moved, but the message is dispatched either way.
                        if (mMap.mGhosts.ContainsKey(sjumpid))
                        {
                            mMap.mGhosts[sjumpid].mDir = (int)mDic["dir"];
                            mMap.mGhosts[sjumpid].mX = (int)mDic["newx"];
                            mMap.mGhosts[sjumpid].mY = (int)mDic["newy"];
                        }
                    }

                    dispatchMsg(Command, mDic);
                }
                break;
            case InterMsg.MsgDefine.GATE_RES_SLEAP_MOVE:
                {
                    mDic = new Dictionary<object, object>();
                    // Leap moves read srcid first, then x, y and direction, and are applied the
                    // same way as GATE_SJUMP.
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    mDic.Add("newx", mMsg.readInt());
                    mDic.Add("newy", mMsg.readInt());
                    mDic.Add("dir", mMsg.readInt());

                    lock (mMap.mGhosts)
                    {
                        string rmove = mDic["srcid"].ToString();
                        if (mMap.mGhosts.ContainsKey(rmove))
                        {
                            mMap.mGhosts[rmove].mDir = (int)mDic["dir"];
                            mMap.mGhosts[rmove].mX = (int)mDic["newx"];
                            mMap.mGhosts[rmove].mY = (int)mDic["newy"];
                        }
                    }

                    dispatchMsg(Command, mDic);
                }
                break;
            case InterMsg.MsgDefine.GATE_SRANGEMOVE:
                {
                    // A step number of zero or more is stored in mMoveStepRes. A negative one
                    // leaves the last stored number in place.
                    Int32 iMoveStepRes = mMsg.readInt();
                    if (iMoveStepRes >= 0)
                    {
                        mMoveStepRes = iMoveStepRes;
                    }
                    mDic = new Dictionary<object, object>();
                    // Range moves read dir, newy and newx in that order. The main character's
                    // position is set from them whether or not listeners are told.
                    mDic.Add("dir", mMsg.readInt());
                    mDic.Add("newy", mMsg.readInt());
                    mDic.Add("newx", mMsg.readInt());
                    mMainCharacter.mDir = (int)mDic["dir"];
                    mMainCharacter.mX = (int)mDic["newx"];
                    mMainCharacter.mY = (int)mDic["newy"];
                    // Listeners hear of the move, under GATE_SMERELY_MOVE, only when the stored
                    // step equals mMoveStep. With mMoveStep 7, a reply of 7 dispatches with
                    // moveStep 7. A reply of 5 stores 5 and dispatches nothing. A reply of -1
                    // keeps the old stored step and dispatches with srcid only if that step
                    // already equals 7.
                    if (mMoveStep == mMoveStepRes)
                    {
                        if (iMoveStepRes < 0)
                        {
                            mDic.Add("srcid", mMainCharacter.mID);
                        }
                        else
                        {
                            mDic.Add("moveStep", iMoveStepRes);
                        }
                        dispatchMsg(InterMsg.MsgDefine.GATE_SMERELY_MOVE, mDic);
                    }
                }
                break;
            case InterMsg.MsgDefine.GATE_SMERELY_MOVE:
                {
                    // Here the step number sits between newx and dir, a different order from
                    // GATE_SRANGEMOVE.
                    mDic = new Dictionary<object, object>();
                    mDic.Add("newx", mMsg.readInt());
                    Int32 iMoveStepRes = mMsg.readInt();
                    if (iMoveStepRes >= 0)
                    {
                        mMoveStepRes = iMoveStepRes;
                    }
                    mDic.Add("dir", mMsg.readInt());
                    mDic.Add("newy", mMsg.readInt());
                    // The position is applied to the main character before any check, just as in
                    // GATE_SRANGEMOVE.
                    mMainCharacter.mDir = (int)mDic["dir"];
                    mMainCharacter.mX = (int)mDic["newx"];
                    mMainCharacter.mY = (int)mDic["newy"];
                    // moveStep is always added, even when it is negative, and this case always
                    // dispatches.
                    mDic.Add("moveStep", iMoveStepRes);
                    // srcid is added only for a negative step, and only while mMoveStep already
                    // equals the stored step.
                    if (mMoveStep == mMoveStepRes && iMoveStepRes < 0)
                    {
                        mDic.Add("srcid", mMainCharacter.mID);
                    }
                    dispatchMsg(Command, mDic);
                }
                break;
            case InterMsg.MsgDefine.GATE_SANOTHERMOVE:
                {
                    // Another character's move arrives as newx, srcid, newy and dir. Only a ghost
                    // already in the table is updated, and the record is dispatched either way.
                    mDic = new Dictionary<object, object>();
                    mDic.Add("newx", mMsg.readInt());
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    mDic.Add("newy", mMsg.readInt());
                    mDic.Add("dir", mMsg.readInt());

                    lock (mMap.mGhosts)
                    {
                        string aomove = mDic["srcid"].ToString();
                        if (mMap.mGhosts.ContainsKey(aomove))
                        {
                            mMap.mGhosts[aomove].mDir = (int)mDic["dir"];
                            mMap.mGhosts[aomove].mX = (int)mDic["newx"];
                            mMap.mGhosts[aomove].mY = (int)mDic["newy"];
                        }
                    }

                    dispatchMsg(Command, mDic);
                }
                break;
            case 13313:
                {
                    // The fields are packed for listeners and nothing is stored. srcid is boxed as
                    // a uint, so readers must unbox it as uint.
                    mDic = new Dictionary<object, object>();
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    mDic.Add("flags", mMsg.readInt());
                    mDic.Add("param", mMsg.readInt());
                    mDic.Add("title", readString(mMsg));
                    mDic.Add("msg", readString(mMsg));
                    dispatchMsg(Command, mDic);
                }
                break;
            case 13314:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    // The window id, talk id and text are passed on unchanged.
                    mDic.Add("windowid", mMsg.readInt());
                    mDic.Add("talkid", mMsg.readInt());
                    mDic.Add("msg", readString(mMsg));
                    dispatchMsg(Command, mDic);
                }
                break;
            case 12992:
                {
                    mDic = new Dictionary<object, object>();
                    // Only a name is read.
                    mDic.Add("name", readString(mMsg));
                    dispatchMsg(Command, mDic);
                }
                break;
            case 13492:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    // The time, title and text are forwarded as read, with no stored state.
                    mDic.Add("time", mMsg.readInt());
                    mDic.Add("title", readString(mMsg));
                    mDic.Add("msg", readString(mMsg));
                    dispatchMsg(Command, mDic);
                }
                break;
            case 12850:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    // Only srcid and one int parameter are forwarded.
                    mDic.Add("param", mMsg.readInt());
                    dispatchMsg(Command, mDic);
                }
                break;
            case 16132:
                {
                    // This record is queued in mDelayMsg under lock instead of being dispatched.
                    // msgid keeps the command so entries from 16132 and 16133 can be told apart in
                    // the queue.
                    mDic = new Dictionary<object, object>();
                    mDic.Add("msgid", Command);
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    mDic.Add("newhp", mMsg.readInt());
                    mDic.Add("change", mMsg.readInt());
                    mDic.Add("ttdelay", mMsg.readInt());
                    mDic.Add("attacker", mMsg.readInt());
                    // tttime is getcurtime() plus ttdelay, both as int. A current time of 5000 and
                    // a delay of 300 give 5300. ttdelay must already be in the dictionary, which
                    // is why its read comes first.
                    mDic.Add("tttime", (int)(getcurtime() + (int)mDic["ttdelay"]));
                    // flags is read after tttime is computed. Computing tttime consumes no bytes,
                    // so the wire order is srcid, newhp, change, ttdelay, attacker, flags.
                    mDic.Add("flags", mMsg.readInt());
                    lock (mDelayMsg) { mDelayMsg.Add(mDic); }
                }
                break;
            case 16133:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("msgid", Command);
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    mDic.Add("ttdelay", mMsg.readInt());
                    // Here ttdelay is read straight after srcid, and tttime is computed from it
                    // before remainAliveTimes is read.
                    mDic.Add("tttime", (int)(getcurtime() + (int)mDic["ttdelay"]));
                    mDic.Add("remainAliveTimes", mMsg.readInt());
                    mDic.Add("specialDead", mMsg.readInt());
                    mDic.Add("attacker", mMsg.readInt());
                    mDic.Add("freerelive", mMsg.readInt());
                    lock (mDelayMsg) { mDelayMsg.Add(mDic); }
                }
                break;
            case 16409:
                {
                    // From here, several codes hand the cursor to a helper that reads the rest of
                    // the message itself.
                    netNotifyGoodsChange(mMsg);
                }
                break;
            case 16416:
                {
                    netItemExtraChangeNtfy(mMsg);
                }
                break;
            case 16135:
                {
                    netNotifyPlayerChange(mMsg);
                }
                break;
            case 16398:
                {
                    netNotyfyInfoAvatarChange(mMsg);
                }
                break;
            case 16402:
                {
                    netNotifyItemChangePackage(mMsg);
                }
                break;
            case 16403:
                {
                    notifyGemStonePosDefData(mMsg);
                }
                break;
            case 16404:
                {
                    notifyGemStonePosChange(mMsg);
                }
                break;
            case 16215:
                {
                    InterMsg.InterGhost nameGhost = null;
                    // The id is followed by two strings, a prefix and a suffix for the name.
                    mTempID = mMsg.readUnsignedInt();
                    string namePre = readString(mMsg);
                    string namePro = readString(mMsg);
                    lock (mMap.mGhosts)
                    {
                        // A missing ghost is created empty, so the name parts are stored even
                        // before any other data for that id. The second ContainsKey then always
                        // finds it.
                        if (!mMap.mGhosts.ContainsKey(mTempID.ToString()))
                        {
                            mMap.mGhosts[mTempID.ToString()] = new InterMsg.InterGhost();
                        }
                        if (mMap.mGhosts.ContainsKey(mTempID.ToString()))
                        {
                            nameGhost = mMap.mGhosts[mTempID.ToString()];
                            nameGhost.mNamePre = namePre;
                            // A prefix containing the marker ##icon## sets mIconAdd to 1 and has
                            // every occurrence removed, so "##icon##Abc" becomes "Abc". Without
                            // the marker, mIconAdd keeps its previous value.
                            if (nameGhost.mNamePre.IndexOf("##icon##") >= 0)
                            {
                                nameGhost.mIconAdd = 1;
                                nameGhost.mNamePre = nameGhost.mNamePre.Replace("##icon##", string.Empty);
                            }
                            nameGhost.mNamePro = namePro;
                            // The id is dispatched inside the lock, after both name parts are set.
                            dispatchMsg(Command, mTempID);
                        }
                    }
                }
                break;
            case 16136:
                {
                    // Six ints in fixed order: type, level, exp, param1, active flag and power
                    // bonus.
                    int skillType = mMsg.readInt();
                    int skillLevel = mMsg.readInt();
                    int skillExp = mMsg.readInt();
                    int skillParam1 = mMsg.readInt();
                    int skillIsActive = mMsg.readInt();
                    int skillPowerAdd = mMsg.readInt();
                    lock (mMainCharacter.mSkills)
                    {
                        InterMsg.InterSkill skill;
                        // An existing skill is updated in place. Otherwise a new one is created
                        // with mTypeID set and stored under its type.
                        if (mMainCharacter.mSkills.ContainsKey(skillType))
                        {
                            skill = (InterMsg.InterSkill)mMainCharacter.mSkills[skillType];
                            skill.mLevel = skillLevel;
                            skill.mExp = skillExp;
                            skill.mParam1 = skillParam1;
                            skill.misactive = skillIsActive;
                            skill.power_add = skillPowerAdd;
                        }
                        else
                        {
                            skill = new InterMsg.InterSkill();
                            skill.mTypeID = skillType;
                            skill.mLevel = skillLevel;
                            skill.mExp = skillExp;
                            skill.mParam1 = skillParam1;
                            skill.misactive = skillIsActive;
                            skill.power_add = skillPowerAdd;
                            mMainCharacter.mSkills[skillType] = skill;
                        }
                        // A skill type of 0 is first stored like any other, and then the whole
                        // dictionary is replaced with a new empty one. A type-0 message therefore
                        // leaves mSkills empty.
                        if (skillType == 0)
                        {
                            mMainCharacter.mSkills = new Dictionary<object, object>();
                        }
                    }
                    // Listeners get only the type and active flag, and read the rest from
                    // mMainCharacter.mSkills.
                    mDic = new Dictionary<object, object>();
                    mDic.Add("skill_isactive", skillIsActive);
                    mDic.Add("skill_type", skillType);
                    dispatchMsg(Command, mDic);
                }
                break;
            case 12882:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    mDic.Add("skill_type", mMsg.readInt());
                    // skill_name is built from the type, so type 12 gives "skill12". It relies on
                    // skill_type having been added just before.
                    mDic.Add("skill_name", "skill" + mDic["skill_type"]);
                    mDic.Add("paramX", mMsg.readInt());
                    mDic.Add("paramY", mMsg.readInt());
                    // paramID is an unsigned read, while paramX and paramY are signed.
                    mDic.Add("paramID", mMsg.readUnsignedInt());
                    mDic.Add("resID", mMsg.readInt());
                    mDic.Add("skill_isBuff", mMsg.readInt());
                    dispatchMsg(Command, mDic);
                }
                break;
            case 13329:
                {
                    // The goods list is read before any state changes. num from the dictionary is
                    // the loop bound, and each item is seven ints.
                    List<InterMsg.InterGoods> goodsList = new List<InterMsg.InterGoods>();
                    mDic = new Dictionary<object, object>();
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    mDic.Add("msg", readString(mMsg));
                    mDic.Add("page", mMsg.readInt());
                    mDic.Add("num", mMsg.readInt());
                    for (i = 0; i < (int)mDic["num"]; i++)
                    {
                        InterMsg.InterGoods good = new InterMsg.InterGoods();
                        good.pos = mMsg.readInt();
                        good.good_id = mMsg.readInt();
                        good.type_id = mMsg.readInt();
                        good.number = mMsg.readInt();
                        good.price_type = mMsg.readInt();
                        good.price = mMsg.readInt();
                        good.oldprice = mMsg.readInt();
                        goodsList.Add(good);
                    }
                    mDic.Add("data", goodsList);
                    // The same list instance goes to the ghost for srcid and, when srcid equals
                    // mVcoinShopNpcID, to mVcoinShopNpc as well, so both refer to one list.
                    lock (mMap.mGhosts)
                    {
                        if (mMap.mGhosts.ContainsKey(mDic["srcid"].ToString()))
                        {
                            mMap.mGhosts[mDic["srcid"].ToString()].mNpcGoodPage = (int)mDic["page"];
                            mMap.mGhosts[mDic["srcid"].ToString()].mNpcGoods = goodsList;
                        }
                    }
                    // The (uint) unbox matches the boxed readUnsignedInt value. mVcoinShopNpcID is
                    // set by GATE_CHINFO.
                    if (mVcoinShopNpcID == (uint)mDic["srcid"])
                    {
                        mVcoinShopNpc.mNpcGoodPage = (int)mDic["page"];
                        mVcoinShopNpc.mNpcGoods = goodsList;
                    }
                    dispatchMsg(Command, mDic);
                }
                break;
            case 16144:
                {
                    // The totals overwrite the wallet values, and the change amounts go only to
                    // listeners. The first two totals and gm_change are 64-bit, and the rest are
                    // 32-bit.
                    mMainCharacter.mGameMoney = mMsg.readInt64();
                    mMainCharacter.mGameMoneyBind = mMsg.readInt64();
                    mMainCharacter.mVCoin = mMsg.readInt();
                    mMainCharacter.mVCoinBind = mMsg.readInt();
                    mMainCharacter.mConsignGameMoney = mMsg.readInt();
                    mMainCharacter.mConsignVcoin = mMsg.readInt();
                    mDic = new Dictionary<object, object>();
                    mDic.Add("gm_change", mMsg.readInt64());
                    mDic.Add("vc_change", mMsg.readInt());
                    mDic.Add("gmb_change", mMsg.readInt());
                    mDic.Add("vcb_change", mMsg.readInt());
                    mDic.Add("consign_gm_change", mMsg.readInt());
                    mDic.Add("consign_vc_change", mMsg.readInt());
                    dispatchMsg(Command, mDic);
                }
                break;
            case 13361:
                {
                    mDic = new Dictionary<object, object>();
                    // The NPC id and a result code are forwarded, and nothing is stored.
                    mDic.Add("npcid", mMsg.readUnsignedInt());
                    mDic.Add("result", mMsg.readInt());
                    dispatchMsg(Command, mDic);
                }
                break;
            case 16145:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("id", mMsg.readUnsignedInt());
                    mDic.Add("hp", mMsg.readInt());
                    mDic.Add("mp", mMsg.readInt());
                    mDic.Add("flag", mMsg.readInt());
                    // A negative hp or mp is raised to 0 before use, so -12 becomes 0.
                    if ((int)mDic["hp"] < 0) { mDic["hp"] = 0; }
                    if ((int)mDic["mp"] < 0) { mDic["mp"] = 0; }
                    lock (mMap.mGhosts)
                    {
                        string ghostKey = mDic["id"].ToString();
                        if (mMap.mGhosts.ContainsKey(ghostKey))
                        {
                            // For the main character, hp_change is the new hp minus
                            // mMainCharacter.mHp, taken before the table entry is written, so 50
                            // after 80 gives -30. It is added only when the id is also in the
                            // ghost table.
                            if (mMainCharacter.mID == (uint)mDic["id"])
                            {
                                mDic.Add("hp_change", (int)mDic["hp"] - mMainCharacter.mHp);
                            }
                            // Only a ghost already in the table gets the new values. The record is
                            // dispatched either way, so listeners may get an id that has no ghost.
                            mMap.mGhosts[ghostKey].mHp = (int)mDic["hp"];
                            mMap.mGhosts[ghostKey].mMp = (int)mDic["mp"];
                        }
                    }
                    dispatchMsg(Command, mDic);
                }
                break;
            case InterMsg.MsgDefine.GATE_RES_NEIGONG:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("id", mMsg.readUnsignedInt());
                    mDic.Add("ng", mMsg.readInt());
                    // NeiGong follows the hp rule of code 16145: a negative value becomes 0, and
                    // ng_change is added only for the main character and only when its id is in
                    // the ghost table.
                    if ((int)mDic["ng"] < 0) { mDic["ng"] = 0; }
                    lock (mMap.mGhosts)
                    {
                        string ghostKey = mDic["id"].ToString();
                        if (mMap.mGhosts.ContainsKey(ghostKey))
                        {
                            if (mMainCharacter.mID == (uint)mDic["id"])
                            {
                                mDic.Add("ng_change", (int)mDic["ng"] - mMainCharacter.mNeiGong);
                            }
                            mMap.mGhosts[ghostKey].mNeiGong = (int)mDic["ng"];
                        }

                    }
                    dispatchMsg(Command, mDic);
                }
                break;
            case InterMsg.MsgDefine.GATE_STASK:
                {
                    // A task record replaces any stored task with the same id in
                    // mMainCharacter.mTasks. The state and the first three params are shorts, and
                    // the rest are ints.
                    InterMsg.InterTask tTask = new InterMsg.InterTask();
                    tTask.mTaskID = mMsg.readInt();
                    tTask.mFlags = mMsg.readInt();
                    tTask.mState = mMsg.readShort();
                    tTask.mParam_1 = mMsg.readShort();
                    tTask.mParam_2 = mMsg.readShort();
                    tTask.mParam_3 = mMsg.readShort();
                    tTask.mParam_4 = mMsg.readInt();
                    tTask.mName = readString(mMsg);
                    tTask.mShortDesp = readString(mMsg);
                    mMainCharacter.mTasks[tTask.mTaskID] = tTask;
                    // The task object itself is dispatched, the same instance that was stored.
                    dispatchMsg(Command, tTask);
                }
                break;
            case InterMsg.MsgDefine.GATE_SEXPCHANGE:
                {
                    // Both 64-bit totals are read first, then the change value, the multiple, the
                    // source and the target id.
                    Int64 iExperience = mMsg.readInt64();
                    Int64 iExperienceNext = mMsg.readInt64();
                    mDic = new Dictionary<object, object>();
                    mDic.Add("ExperienceChangeValue", mMsg.readInt());
                    mDic.Add("Multiple", mMsg.readInt());
                    mDic.Add("src", mMsg.readInt());
                    int chid = mMsg.readInt();
                    mDic.Add("id", chid);
                    // The totals go to mMainCharacter only when the id matches. The int id and the
                    // uint mID are both widened to long for the comparison.
                    if (chid == mMainCharacter.mID)
                    {
                        mMainCharacter.mExperience = iExperience;
                        mMainCharacter.mExperienceNext = iExperienceNext;
                    }
                    if (Global.mInterClient != null && Global.mInterClient.mMainCharacter != null)
                    {
                        // The companion values are updated only when a companion id is known.
                        if (Global.mInterClient.mMainCharacter.SJAttribute.ContainsKey("id")
                            && chid == Global.mInterClient.mMainCharacter.SJAttribute["id"])
                        {
                            // nExp and maxExp are each compared with their old value, and each
                            // change sends Slave_nEXPSpecified, so a message that changes both
                            // sends it twice.
                            long _oldexp = SQCtrl.Instance.nExp;
                            SQCtrl.Instance.nExp = iExperience;
                            if (_oldexp != SQCtrl.Instance.nExp)
                            {
                                AFEngine.MsgDispatch.SendMsg("Slave_nEXPSpecified", null, true);
                            }

                            long _oldlevelup = SQCtrl.Instance.maxExp;
                            SQCtrl.Instance.maxExp = iExperienceNext;
                            if (_oldlevelup != SQCtrl.Instance.maxExp)
                            {
                                AFEngine.MsgDispatch.SendMsg("Slave_nEXPSpecified", null, true);
                            }
                        }
                    }
                    // The change details are dispatched for any id, whether or not it matched
                    // either character.
                    dispatchMsg(Command, mDic);
                }
                break;
            case InterMsg.MsgDefine.GATE_SLVUP:
                {
                    // The level and level-up time are stored and null is dispatched, so listeners
                    // read them from mMainCharacter.
                    mMainCharacter.mLevel = mMsg.readInt();
                    mMainCharacter.mLevelUpTime = mMsg.readUnsignedInt();
                    dispatchMsg(Command, null);
                }
                break;

            case InterMsg.MsgDefine.GATE_SITEMDESC:
                {
                    netNotifyItemDesp(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_ITEMDESC: {
                    // The item value is dispatched as read, with no stored state.
                    dispatchMsg(Command, mMsg.readInt());                
                }
                break;
            case InterMsg.MsgDefine.GATE_SSKILLDESC:
                {
                    // Only skill_id, spell_def and spell are kept. The six ints between them are
                    // read only so the cursor reaches spell_def. Entries are stored by skill id, a
                    // repeat replaces the older one, and nothing is dispatched.
                    InterMsg.InterSkillDef mSkl = new InterMsg.InterSkillDef();
                    mSkl.skill_id = mMsg.readInt();
                    Int32 maxLevel = mMsg.readInt();
                    Int32 iHitMode = mMsg.readInt();
                    Int32 iHitDistance = mMsg.readInt();
                    Int32 iEffectId = mMsg.readInt();
                    Int32 iUseMp = mMsg.readInt();
                    Int32 iEffectMove = mMsg.readInt();
                    mSkl.spell_def = mMsg.readInt();
                    mSkl.spell = mMsg.readInt();
                    mSkillDesp[mSkl.skill_id] = mSkl;
                }
                break;
            case InterMsg.MsgDefine.GATE_SRESHUNTLIFEITEM:
                {
                    // A definition of 20 fields is stored in mHuntLifeDesp under its id, replacing
                    // any earlier one, with no dispatch.
                    InterMsg.InterHuntLifeDef mSkl = new InterMsg.InterHuntLifeDef();
                    mSkl.huntlifeid = mMsg.readInt();
                    mSkl.huntname = readString(mMsg);
                    mSkl.prob = mMsg.readInt();
                    mSkl.dc = mMsg.readInt();
                    mSkl.dcmax = mMsg.readInt();
                    mSkl.mc = mMsg.readInt();
                    mSkl.mcmax = mMsg.readInt();
                    mSkl.sc = mMsg.readInt();
                    mSkl.scmax = mMsg.readInt();
                    mSkl.ac = mMsg.readInt();
                    mSkl.acmax = mMsg.readInt();
                    mSkl.mac = mMsg.readInt();
                    mSkl.macmax = mMsg.readInt();
                    mSkl.hp = mMsg.readInt();
                    mSkl.mp = mMsg.readInt();
                    mSkl.accuracy = mMsg.readInt();
                    mSkl.dodge = mMsg.readInt();
                    mSkl.luck = mMsg.readInt();
                    mSkl.critrate = mMsg.readInt();
                    mSkl.antimagic = mMsg.readInt();
                    mHuntLifeDesp[mSkl.huntlifeid] = mSkl;
                }
                break;
            case InterMsg.MsgDefine.GATE_SHUNTLIFEATTRIB:
                {
                    // Seventeen ints overwrite the main character's values, and null is
                    // dispatched.
                    mMainCharacter.mHuntLifeDC = mMsg.readInt();
                    mMainCharacter.mHuntLifeDCMAX = mMsg.readInt();
                    mMainCharacter.mHuntLifeMC = mMsg.readInt();
                    mMainCharacter.mHuntLifeMCMAX = mMsg.readInt();
                    mMainCharacter.mHuntLifeSC = mMsg.readInt();
                    mMainCharacter.mHuntLifeSCMAX = mMsg.readInt();
                    mMainCharacter.mHuntLifeAC = mMsg.readInt();
                    mMainCharacter.mHuntLifeACMAX = mMsg.readInt();
                    mMainCharacter.mHuntLifeMAC = mMsg.readInt();
                    mMainCharacter.mHuntLifeMACMAX = mMsg.readInt();
                    mMainCharacter.mHuntLifeHP = mMsg.readInt();
                    mMainCharacter.mHuntLifeMP = mMsg.readInt();
                    mMainCharacter.mHuntLifeAccuracy = mMsg.readInt();
                    mMainCharacter.mHuntLifeDodge = mMsg.readInt();
                    mMainCharacter.mHuntLifeLuck = mMsg.readInt();
                    mMainCharacter.mHuntLifeCritRate = mMsg.readInt();
                    mMainCharacter.mHuntLifeAntiMagic = mMsg.readInt();
                    dispatchMsg(Command,null);
                }
                break;
            case InterMsg.MsgDefine.GATE_SWORLDLEVEL:
                {
                    // The world level goes to listeners only and is not stored here.
                    dispatchMsg(Command, mMsg.readInt());
                }
                break;
            case InterMsg.MsgDefine.GATE_CITEMMOVE:
                {
                    mDic = new Dictionary<object, object>();
                    // Each shortcut entry is three ints, stored under its loop index as a string
                    // key, "0", "1" and so on, so the keys follow arrival order.
                    mCount = mMsg.readInt();
                    int tempCount = 0;
                    for (i = 0; i < mCount; i++)
                    {
                        tempCount = mMsg.readInt();
                        Dictionary<object, object> mItemDic = new Dictionary<object, object>();
                        mItemDic.Add("shortcut_id", tempCount);
                        mItemDic.Add("type", mMsg.readInt());
                        mItemDic.Add("param", mMsg.readInt());
                        mDic.Add(i.ToString(), mItemDic);
                    }
                    dispatchMsg(Command, mDic);
                }
                break;
            case InterMsg.MsgDefine.GATE_CDELSHUNTLIFEITEM:   //删除狩灵
                {
                    // The ids are only collected and dispatched, and no state changes.
                    List<int> tempDeleteHuntLifeID = new List<int>();
                    mCount = mMsg.readInt();
                    for (i = 0; i < mCount; i++)
                    {
                        tempDeleteHuntLifeID.Add(mMsg.readInt());
                    }
                    dispatchMsg(Command, tempDeleteHuntLifeID);
                }
                break;
            case InterMsg.MsgDefine.GATE_SREQNAMELIST:
                {
                    List<string> temp = new List<string>();
                    int tp = mMsg.readInt();
                    int count = mMsg.readInt();
                    // All names are read before any are applied, so the whole body is consumed
                    // whatever tp holds.
                    for (i = 0; i < count; i++)
                    {
                        temp.Add(readString(mMsg));
                    }

                    // tp chooses how the names apply: 0 removes each one present, 1 adds each
                    // missing one so no name appears twice, and 2 replaces the list with the
                    // received one. Other values change nothing, but null is still dispatched.
                    switch (tp)
                    {
                        case 0:
                            foreach (string str in temp)
                            {
                                if (applyGuildNameList.Contains(str))
                                {
                                    applyGuildNameList.Remove(str);
                                }
                            }
                            break;

                        case 1:
                            foreach (string str in temp)
                            {
                                if (!applyGuildNameList.Contains(str))
                                {
                                    applyGuildNameList.Add(str);
                                }
                            }
                            break;
                        case 2:
                            // Case 2 stores the received list object itself, so later adds and
                            // removes act on that list.
                            applyGuildNameList = temp;
                            break;
                    }
                    dispatchMsg(Command,null);
                }
                break;
            case InterMsg.MsgDefine.GATE_SEXTINFO:
                {
                    string str = readString(mMsg);
                    // When the guild name differs from the stored one, the TYPE_MIX_STUFF item
                    // list is cleared before the new name is stored. The same name leaves that
                    // list untouched.
                    if (mMainCharacter.mGuildName != str)
                    {
                        Global.mInterClient.mMainCharacter.mItemsTypeDic[(int)Global.ITEM_LOC.TYPE_MIX_STUFF].Clear();
                    }
                    mMainCharacter.mGuildName = str;
                    mMainCharacter.mGuildTitle = mMsg.readInt();
                    mMainCharacter.GuildDonation = mMsg.readInt();
                    mMainCharacter.MemberDonation = mMsg.readInt();
                    mMainCharacter.mGuildSet = mMsg.readUnsignedInt(); //m1080148927
                    // The target's name label is refreshed only when DisplayMap.mTarget is set.
                    if (DisplayMap.mTarget != null)
                    {
                        DisplayMap.SetGhostName(Global.mInterClient.mMainCharacter, DisplayMap.mTarget);
                    }
                    dispatchMsg(Command,null);
                }
                break;
            case InterMsg.MsgDefine.GATE_CREQGUILDLIST:
                {
                    // This only empties mGuildList. Items then arrive one per
                    // GATE_SGUILDLIST_ITEM, and GATE_SREQGUILDFINISH dispatches with no data.
                    mGuildList.Clear();
                }
                break;
            case InterMsg.MsgDefine.GATE_SREQGUILDFINISH:
                {
                    dispatchMsg(Command,null);
                }
                break;
            case InterMsg.MsgDefine.GATE_SGUILDLIST_ITEM:
                {
                    mGuild = new InterMsg.InterGuild();
                    mGuild.mName = readString(mMsg);
                    mGuild.mMemberNumber = mMsg.readInt();
                    mGuild.mMasterLevel = mMsg.readInt();
                    mGuild.mMasterName = readString(mMsg);
                    mGuild.mDonation = mMsg.readInt();
                    mGuild.mLevel = mMsg.readInt();
                    mGuild.IsKingGuild = mMsg.readInt();
                    mGuild.Member_Max = mMsg.readInt();
                    mGuild.guild_set = mMsg.readUnsignedInt(); //m1080148927
                    // Dictionary.Add throws ArgumentException on a name already present, so each
                    // batch depends on GATE_CREQGUILDLIST having emptied the list. Nothing is
                    // dispatched per item.
                    mGuildList.Add(mGuild.mName, mGuild);
                }
                break;
            case InterMsg.MsgDefine.GATE_SGUILDLIST2_ITEM:
                {
                    mCount = mMsg.readInt();
                    // This form replaces mGuildList with a new dictionary and writes through the
                    // indexer, so a repeated name keeps its last entry. Guild objects with member
                    // or enemy data held by the old dictionary are no longer reachable through
                    // mGuildList.
                    mGuildList = new Dictionary<string, InterMsg.InterGuild>();
                    for (i = 0; i < mCount; i++)
                    {
                        mGuild = new InterMsg.InterGuild();
                        mGuild.mName = readString(mMsg);
                        mGuild.mMemberNumber = mMsg.readInt();
                        mGuild.mDesp = readString(mMsg);
                        mGuild.mMasterLevel = mMsg.readInt();
                        mGuildList[mGuild.mName] = mGuild;
                    }
                    dispatchMsg(Command,null);
                }
                break;
            case InterMsg.MsgDefine.GATE_CPINGCHECK:
                {
                    // Receiving this resets the ping reply count kept by GATE_CPING to 0.
                    mPingWatchDog = 0;
                }
                break;
            case InterMsg.MsgDefine.GATE_SSOLOGUILDINFO:
                {
                    mGuild = new InterMsg.InterGuild();
                    mGuild.mName = readString(mMsg);
                    mGuild.mMemberNumber = mMsg.readInt();
                    mGuild.mDesp = readString(mMsg);
                    mGuild.mNotice = readString(mMsg);
                    mGuild.mDonation = mMsg.readInt();
                    mGuild.mMasterName = readString(mMsg);
                    mGuild.mMydonation = mMsg.readInt();
                    mGuild.mMasterLevel = mMsg.readInt();
                    mGuild.mLevel = mMsg.readInt();
                    mGuild.IsKingGuild = mMsg.readInt();
                    mGuild.Member_Max = mMsg.readInt();
                    mGuild.mGuildPower = mMsg.readInt();
                    mGuild.mNextLevelDonation = mMsg.readInt();
                    mGuild.guild_set = mMsg.readUnsignedInt(); //m1080148927
                    mGuild.guildMomey = mMsg.readInt64(); //m1080-20229284
                    mGuild.guildLvUpMomey = mMsg.readInt64(); //m1080-20229284
                    // One guild's full record replaces the entry with the same name, or is added
                    // if new. The two money values are 64-bit.
                    mGuildList[mGuild.mName] = mGuild;
                    dispatchMsg(Command,null);
                }
                break;
            case InterMsg.MsgDefine.GATE_SGUILDMEMBERLIST:
                {
                    string guildname = readString(mMsg);
                    int whatid = mMsg.readInt();
                    Dictionary<object, object> tmpdic = new Dictionary<object, object>();
                    mCount = mMsg.readInt();
                    // Each member is read into a dictionary keyed by nick_name, so a repeated name
                    // keeps the later record. Title through level are shorts, and the rest are
                    // ints.
                    for (int k = 0; k < mCount; k++)
                    {
                        mDic = new Dictionary<object, object>();
                        mDic.Add("nick_name", readString(mMsg));
                        mDic.Add("title", mMsg.readShort());
                        mDic.Add("online", mMsg.readShort());
                        mDic.Add("gender", mMsg.readShort());
                        mDic.Add("job", mMsg.readShort());
                        mDic.Add("level", mMsg.readShort());
                        mDic.Add("lasttime", mMsg.readInt());
                        mDic.Add("vip", mMsg.readInt());
                        mDic.Add("donation", mMsg.readInt());
                        mDic.Add("rebornlevel",mMsg.readInt());
                        mDic.Add("power", mMsg.readInt());
                        tmpdic[mDic["nick_name"]] = mDic;
                    }
                    // The member list is attached only when the guild is already in mGuildList.
                    // whatid picks mRealMembers or mEnteringMembers, and any other value stores
                    // nothing. Null is dispatched in every case.
                    if (mGuildList.ContainsKey(guildname))
                    {
                        mGuild = mGuildList[guildname];
                        if (whatid == InterMsg.GateMsgDefine.GUILD_PLAYERLIST_NORMAL)
                        {
                            mGuild.mRealMembers = tmpdic;
                        }
                        if (whatid == InterMsg.GateMsgDefine.GUILD_PLAYERLIST_BATTLE)
                        {
                            mGuild.mEnteringMembers = tmpdic;
                        }
                    }
                    dispatchMsg(Command,null);
                }
                break;
            case InterMsg.MsgDefine.GATE_SENEMYGUILD:
                {
                    string guildname = readString(mMsg);
                    Dictionary<object, object> tmpdic = new Dictionary<object, object>();
                    mCount = mMsg.readInt();
                    for (int k = 0; k < mCount; k++)
                    {
                        mDic = new Dictionary<object, object>();
                        mDic.Add("guild_name", readString(mMsg));
                        tmpdic[mDic["guild_name"]] = mDic;
                    }
                    if (mGuildList.ContainsKey(guildname))
                    {
                        InterMsg.InterGuild g = mGuildList[guildname];
                        // An empty enemy list is stored as null, while the friend case below
                        // stores an empty dictionary, so readers of mEnemys need a null check.
                        if (mCount == 0)
                        {
                            g.mEnemys = null;
                        }
                        else
                        {
                            g.mEnemys = tmpdic;
                        }
                    }
                    dispatchMsg(Command,null);
                }
                break;
            case InterMsg.MsgDefine.GATE_SFRIENDGUILD:
                {
                    string guildname = readString(mMsg);
                    Dictionary<object, object> tmpdic = new Dictionary<object, object>();
                    mCount = mMsg.readInt();
                    for (int k = 0; k < mCount; k++)
                    {
                        mDic = new Dictionary<object, object>();
                        mDic.Add("guild_name", readString(mMsg));
                        tmpdic[mDic["guild_name"]] = mDic;
                    }
                    if (mGuildList.ContainsKey(guildname))
                    {
                        InterMsg.InterGuild g = mGuildList[guildname];
                        // Friends are stored even when the count is 0, as an empty dictionary.
                        g.mFriends = tmpdic;
                    }
                    dispatchMsg(Command,null);
                }
                break;
            case InterMsg.MsgDefine.GATE_SGUILDINFO:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("id", mMsg.readUnsignedInt());
                    mDic.Add("guild_name", readString(mMsg));
                    mDic.Add("guild_title", mMsg.readInt());
                    // Unlike most ghost updates, an unknown id gets a new ghost holding only its
                    // id and the guild fields.
                    lock (mMap.mGhosts)
                    {
                        if (mMap.mGhosts.ContainsKey(mDic["id"].ToString()))
                        {
                            mMap.mGhosts[mDic["id"].ToString()].mGuildName = (string)mDic["guild_name"];
                            mMap.mGhosts[mDic["id"].ToString()].mGuildTitle = (int)mDic["guild_title"];
                        }
                        else
                        {
                            InterMsg.InterGhost ghost = new InterMsg.InterGhost();
                            ghost.mID = (uint)mDic["id"];
                            ghost.mGuildName = (string)mDic["guild_name"];
                            ghost.mGuildTitle = (int)mDic["guild_title"];
                            mMap.mGhosts[ghost.mID.ToString()] = ghost;
                        }
                    }

                    dispatchMsg(Command, mDic);
                }
                break;
            case InterMsg.MsgDefine.GATE_SGROUPID:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("id", mMsg.readUnsignedInt());
                    mDic.Add("group_id", mMsg.readInt());
                    mDic.Add("group_name", readString(mMsg));
                    mDic.Add("group_leader", readString(mMsg));
                    lock (mMap.mGhosts)
                    {
                        // Group data is applied only to a known ghost, and the message is
                        // dispatched either way.
                        if (mMap.mGhosts.ContainsKey(mDic["id"].ToString()))
                        {
                            mMap.mGhosts[mDic["id"].ToString()].mGroupID = (int)mDic["group_id"];
                            mMap.mGhosts[mDic["id"].ToString()].mGroupName = (string)mDic["group_name"];
                            mMap.mGhosts[mDic["id"].ToString()].mGroupLeader = (string)mDic["group_leader"];
                        }
                    }
                    dispatchMsg(Command, mDic);
                }
                break;
            case InterMsg.MsgDefine.GATE_SUSEMODE:
                {
                    // A mode change replaces mSkills and mItems with new empty dictionaries, so
                    // both have to be refilled by later messages.
                    mMainCharacter.mGhostMode = mMsg.readInt();
                    lock (mMainCharacter.mSkills)
                    {
                        mMainCharacter.mSkills = new Dictionary<object, object>();
                    }
                    lock (mMainCharacter.mItems)
                    {
                        mMainCharacter.mItems = new Dictionary<object, object>();
                    }
                    dispatchMsg(Command,null);
                }
                break;
            case InterMsg.MsgDefine.GATE_SWINDOWINFO:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("lv", mMsg.readInt());
                    mDic.Add("flags", mMsg.readInt());
                    mDic.Add("msg", readString(mMsg));
                    dispatchMsg(Command, mDic);
                }
                break;

            //换portrait
            case InterMsg.MsgDefine.GATE_CHANGERESOURCE:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("srcid", mMsg.readUnsignedInt());
                    mDic.Add("type", mMsg.readInt());
                    
                    // Every queued delayed record for this srcid is dropped. The index advances
                    // only when nothing was removed, because RemoveAt shifts the next record into
                    // slot k. The (uint) casts match the readUnsignedInt values that codes 16132
                    // and 16133 store.
                    lock (mDelayMsg)
                    {
                        for (int k = 0; k < mDelayMsg.Count; )
                        {
                            Dictionary<object, object> m = (Dictionary<object, object>)mDelayMsg[k];
                            if (m != null && (uint)m["srcid"] == (uint)mDic["srcid"])
                            {
                                mDelayMsg.RemoveAt(k);
                                continue;
                            }
                            k++;
                        }
                    }
                    lock (mMap.mGhosts)
                    {
                        if (mMap.mGhosts.ContainsKey(mDic["srcid"].ToString()))
                        {
                            // The ghost's mDead is set back to 0, after its queued records are
                            // gone.
                            mMap.mGhosts[mDic["srcid"].ToString()].mDead = 0;
                        }
                    }
                    dispatchMsg(Command, mDic);
                }
                break;

            case InterMsg.MsgDefine.GATE_SGROUPCOMMON:
                {
                    // The group fields are overwritten before the member list is rebuilt.
                    mMainCharacter.mGroupID       = mMsg.readInt();
                    mMainCharacter.mGroupPickMode = mMsg.readInt();
                    mMainCharacter.mGroupName     = readString(mMsg);
                    mMainCharacter.mGroupLeader   = readString(mMsg);
                    mMainCharacter.mGroupMemberNum = mMsg.readInt();
                    mCount = mMsg.readInt();
                    // The current members are copied into temp before the list is cleared, so
                    // their state, hp and mp can carry over.
                    Dictionary<object,object>[] temp = new Dictionary<object, object>[mMainCharacter.mGroupMembers.Count];
                    mMainCharacter.mGroupMembers.CopyTo(temp);
                    mMainCharacter.mGroupMembers.Clear();
                    for (i = 0; i < mCount; i++)
                    {
                        mDic = new Dictionary<object, object>();
                        mDic.Add("name", readString(mMsg));
                        mDic.Add("levels", mMsg.readInt());
                        mDic.Add("jobs", mMsg.readInt());
                        mDic.Add("genders", mMsg.readInt());
                        mDic.Add("vips", mMsg.readInt());
                        mDic.Add("rebornlevel", mMsg.readInt());
                        mDic.Add("comat_effectiveness", mMsg.readInt());
                        mDic.Add("join_time", mMsg.readInt());
                        // A new member takes state, hp and mp from an old record with the same
                        // name that has a state key, which records updated by GATE_SGROUPMEMBER
                        // carry. With no match, those keys stay absent.
                        for (int k = 0; k < temp.Length; k++)
                        {
                            if (object.Equals(temp[k]["name"], mDic["name"]) && temp[k].ContainsKey("state"))
                            {
                                mDic["state"] = temp[k]["state"];
                                mDic["hp"] = temp[k]["hp"];
                                mDic["mp"] = temp[k]["mp"];
                            }

                        }
                        mMainCharacter.mGroupMembers.Add(mDic);
                    }

                    dispatchMsg(Command,null);
                    temp = null;
                }
                break;

            case InterMsg.MsgDefine.GATE_SGROUPMEMBER:
                {
                    mMainCharacter.mGroupID = mMsg.readInt();
                    mCount = mMsg.readInt();
                    for (i = 0; i < mCount; i++)
                    {
                        // The i-th record updates the i-th member from the last GATE_SGROUPCOMMON,
                        // and its eight ints are read only when that member exists.
                        if (i < mMainCharacter.mGroupMembers.Count)
                        {
                            mDic = mMainCharacter.mGroupMembers[i];
                            mDic["state"] = mMsg.readInt();
                            mDic["hp"] = mMsg.readInt();
                            mDic["mp"] = mMsg.readInt();
                            mDic["mhp"] = mMsg.readInt();
                            mDic["mmp"] = mMsg.readInt();
                            mDic["level"] = mMsg.readInt();
                            mDic["rebornlevel"] = mMsg.readInt();
                            mDic["comat_effectiveness"] = mMsg.readInt();
                        }
                    }

                    dispatchMsg(Command,null);
                }
                break;

            case InterMsg.MsgDefine.GATE_SGROUPINFO: {
                    // The cursor itself is dispatched, and the listener reads the group data from
                    // it.
                    dispatchMsg(Command, mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_CHANGEATTACKMODE: {
                    // The attack mode is stored and null is dispatched.
                    mMainCharacter.mAttackMode = mMsg.readInt();
                    dispatchMsg(Command,null);
                }
                break;

            case InterMsg.MsgDefine.GATE_CHINFO:
                {
                    // The id arrives as a signed int and is cast to uint. The NPC's name is set to
                    // the fixed prompt cVcoinShop.
                    mVcoinShopNpcID = (uint)mMsg.readInt();
                    mVcoinShopNpc.mName = InterMsg.PromptString.cVcoinShop;
                    dispatchMsg(Command,null);
                }
                break;

            case InterMsg.MsgDefine.GATE_SAMAPCONN:
                {
                    InterMsg.InterMapConn mc = new InterMsg.InterMapConn();
                    mc.mMapID = readString(mMsg);
                    mc.mDesMapID = readString(mMsg);
                    mc.mDesMapName = readString(mMsg);
                    mc.mFromX = mMsg.readInt();
                    mc.mFromY = mMsg.readInt();
                    mc.mDesX = mMsg.readInt();
                    mc.mDesY = mMsg.readInt();
                    mc.mSize = mMsg.readInt();
                    // A connection is kept and dispatched only when its map id equals the current
                    // mMap_ID. Others are read and dropped.
                    if (mMap.mMap_ID == mc.mMapID)
                    {
                        lock (mMap.mConn) { mMap.mConn.Add(mc); }
                        dispatchMsg(Command, mc);
                    }
                }
                break;
            case InterMsg.MsgDefine.GATE_SAMAPSAFE:
                {
                    InterMsg.InterMapSafeArea sa = new InterMsg.InterMapSafeArea();
                    sa.mMapID = readString(mMsg);
                    sa.mX = mMsg.readInt();
                    sa.mY = mMsg.readInt();
                    sa.mSize = mMsg.readInt();
                    // Safe areas follow the same rule: only entries for the current map are added,
                    // and only those are dispatched.
                    if (mMap.mMap_ID == sa.mMapID)
                    {
                        lock (mMap.mSafeArea) { mMap.mSafeArea.Add(sa); }
                        dispatchMsg(Command, sa);
                    }
                }
                break;
            //m1090-13350814 - miniMap miniNpc start
            case InterMsg.MsgDefine.GATE_SAMAPMINI: //小地图目前只有NPC
                {
                    InterMsg.InterMapMiniNpc mmn = new InterMsg.InterMapMiniNpc();
                    mmn.mMapID = readString(mMsg);
                    mmn.mNpcName = readString(mMsg);
                    mmn.mAliasName = readString(mMsg);
                    mmn.mX = mMsg.readInt();
                    mmn.mY = mMsg.readInt();                    
                    // Mini-map NPCs are added for the current map but not dispatched.
                    if (mMap.mMap_ID == mmn.mMapID)
                    {
                        lock (mMap.mMiniNpc) { mMap.mMiniNpc.Add(mmn); }  
                    }
                }
                break;
            //m1090-13350814 - miniMap miniNpc end
                //m1090-15247493 - Monster名字不显示自訂 start
            case InterMsg.MsgDefine.GATE_SMONSTERALIASNAME:
                {
                    InterMsg.InterMapMiniMonster ond = new InterMsg.InterMapMiniMonster();
                    ond.mMapID = readString(mMsg);
                    ond.mMonsterName = readString(mMsg);
                    ond.mAliasName = readString(mMsg);
                    ond.mX = mMsg.readInt();
                    ond.mY = mMsg.readInt();
                    // Monster alias entries follow the mini-map NPC rule: current map only, with
                    // no dispatch.
                    if (mMap.mMap_ID == ond.mMapID)
                    {
                    lock (mMap.mMiniMonster) { mMap.mMiniMonster.Add(ond); }
                    }
                }
                break;
            case InterMsg.MsgDefine.GATE_SSHOWTASKTALK:
                {
                    int nTaskID = mMsg.readInt();
                    int nState = mMsg.readShort();
                    string nDesp = readString(mMsg);
                    // Text for an unknown task id is read and dropped, with no dispatch.
                    if (mMainCharacter.mTasks.ContainsKey(nTaskID))
                    {
                        InterMsg.InterTask teTask = mMainCharacter.mTasks[nTaskID] as InterMsg.InterTask;
                        teTask.mDespState = nState;
                        teTask.mDesp = nDesp;
                        dispatchMsg(Command, nTaskID);
                    }
                }
                break;

            case InterMsg.MsgDefine.GATE_SNPCSHOWFLAGS:
                {
                    uint tnpID = mMsg.readUnsignedInt();
                    int niflags = mMsg.readInt();
                    lock (mMap.mGhosts)
                    {
                        // Flags for an unknown NPC id are dropped. A known ghost is dispatched
                        // itself, inside the lock.
                        if (mMap.mGhosts.ContainsKey(tnpID.ToString()))
                        {
                            InterMsg.InterGhost ghst = mMap.mGhosts[tnpID.ToString()];
                            ghst.mNpcShowFlags = niflags;
                            dispatchMsg(Command,ghst);
                        }
                    }
                }
                break;
			case InterMsg.MsgDefine.GATE_RECONNFAIL:
                {
                    dispatchMsg(Command,null);
                }
                break;
            //m1080-25276963  阵眼合成信息start
            case InterMsg.MsgDefine.GATE_SRESPUFFERY:
                {
                    netNotifyGuildShop_Update(mMsg);
                }
                break;
            //m1080-25276963  阵眼合成信息end
            case InterMsg.MsgDefine.GATE_SSHOWGUILDBATTLERECORD:  //m1080-20236367
                {
                    netNotifyGuildRecord(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_RESINFOPLAYER: //m1080-6381313
                {
                    netResInfoPlayer(mMsg);
                }
                break;
            //Game事件(NPCID&CMD)返回
            case InterMsg.MsgDefine.GATE_SGAMECMD:
                {
                    string cmd = readString(mMsg); //xml指令内容
                    // The command text is forwarded as read.
                    dispatchMsg(Command, cmd);
                }
                break;

            //同步位置
            case InterMsg.MsgDefine.GATE_SNOTIFYPOSTIONCHANGE:
                {
                    mDic = new Dictionary<object, object>();
                    // Here srcid is read as a string, not the unsigned int used by the other
                    // movement messages, so listeners get a string value.
                    mDic.Add("srcid", readString(mMsg));
                    mDic.Add("newx", mMsg.readInt());
                    mDic.Add("newy", mMsg.readInt());
                    mDic.Add("dir", mMsg.readInt());
                    dispatchMsg(Command, mDic);
                }
                break;

            //Game变队长消息返回
            case InterMsg.MsgDefine.GATE_SNOTIFYGROUPNAME:
                {
                    mDic = new Dictionary<object, object>();
                    // The leader name comes before the group id.
                    mDic.Add("leader_name", readString(mMsg));
                    mDic.Add("group_id", mMsg.readInt());
                    dispatchMsg(Command, mDic);
                }
                break;

            //队员自动组队返回
            case InterMsg.MsgDefine.GATE_TANTOLEADER:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("map", readString(mMsg)); //map
                    mDic.Add("x", mMsg.readInt()); //x
                    mDic.Add("y", mMsg.readInt()); //y
                    mDic.Add("target", readString(mMsg)); //target
                    mDic.Add("walk", mMsg.readInt()); //walk
                    dispatchMsg(Command, mDic);
                }
                break;

            //组队报名返回
            case InterMsg.MsgDefine.GATE_GROUP_APPLYSIGNUP:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("id", mMsg.readInt()); //ghostid
                    mDic.Add("time", mMsg.readInt()); //n，存储时间
                    mDic.Add("x", readString(mMsg)); //s，队伍名
                    mDic.Add("y", mMsg.readInt()); //n，队员数(只要队长报名也会过来)
                    mDic.Add("path", readString(mMsg)); //s,队长名
                    mDic.Add("talkid", readString(mMsg));
                    mDic.Add("str", readString(mMsg));
                    dispatchMsg(Command, mDic);
                }
                break;
            //组队报名返回
            case InterMsg.MsgDefine.GATE_REQUESTSIGNUPTABLE:
                {
                    // Both values are returned in a Dictionary<string, Int32>, not the
                    // object-keyed form most cases use.
                    Dictionary<string, Int32> resultdic = new Dictionary<string, int>();
                    Int32 windonid = mMsg.readInt();
                    Int32 flag = mMsg.readInt();
                    resultdic.Add("windowid", windonid);
                    resultdic.Add("flag", flag);
                    dispatchMsg(Command, resultdic);
                }
                break;

            //Game请求组队发言返回
            case InterMsg.MsgDefine.GATE_SGROUP_CHAT:
                {
                    mDic = new Dictionary<object, object>();
                    // Group chat reads name, vipflag and text, then follows the shared history and
                    // cap steps.
                    mDic.Add("name", readString(mMsg));
                    mDic.Add("vipflag",mMsg.readInt());
                    mDic.Add("msg", readString(mMsg));
                    mDic.Add("type", InterMsg.PromptString.cChatGroup);
                    mChatHistroy.Add(mDic);
                    dispatchMsg(Command, mDic);
                    if (mChatHistroy.Count > 300) { mChatHistroy.RemoveRange(0, 1); }
                }
                break;

            case InterMsg.MsgDefine.GATE_CLANTOPSPEAK:
                {
                    mDic = new Dictionary<object, object>();
                    mDic.Add("vipflag",mMsg.readInt());
                    mDic.Add("name", readString(mMsg));               //name
                    mDic.Add("msg", readString(mMsg));                      //msg
                    // This channel reads vipflag first and tags the record cChatNormal. History is
                    // capped at 300 as in the other channels.
                    mDic.Add("type", InterMsg.PromptString.cChatNormal);
                    mChatHistroy.Add(mDic);
                    dispatchMsg(Command, mDic);
                    if (mChatHistroy.Count > 300) { mChatHistroy.RemoveRange(0, 1); }
                }
                break;

            //get表
            case InterMsg.MsgDefine.GATE_SGETFORM:
                {
                    mDic = new Dictionary<object, object>();
                    // Two ints are forwarded under skill keys.
                    mDic.Add("skill_param", mMsg.readInt());            //flag
                    mDic.Add("skill_type", mMsg.readInt());             //param
                    dispatchMsg(Command, mDic);
                }
                break;

            //Game服来消息
            case InterMsg.MsgDefine.GATE_MSGTO:
                {
                    string nClient = readString(mMsg);
                    // The text is forwarded as read.
                    dispatchMsg(Command, nClient);
                }
                break;

            //玩家之间交易信息（发起、接受、取消）Game通知消息
            case InterMsg.MsgDefine.GATE_SNOTIFYTRADE:
                {
                    netNotifyTradeInfo(mMsg);
                }
                break;

            //玩家之间交易物品增减再Game通知消息
            case InterMsg.MsgDefine.GATE_SNOTIFYTRADEITEMCHANGE:
                {
                    netNotifyTradeItemChange(mMsg);
                }
                break;

            //地图上物品归属Game通知消息
            case InterMsg.MsgDefine.GATE_SMAPITEMOWNER:
                {
                    netNotifyMapItemOwner(mMsg);
                }
                break;

            //玩家物品改变Game通知消息
            case InterMsg.MsgDefine.GATE_ITEM_OWNERCHANGE:
                {
                    netNotifyItemChange(mMsg);
                }
                break;

            //寄售物品改变Game通知消息
            case InterMsg.MsgDefine.GATE_SCONSIGN_PLAYER_ITEM_CHANGE:
                {
                    netNotifyConsignItemChange(mMsg);
                }
                break;

            //玩家擂台PK状态改变Game通知消息
            case InterMsg.MsgDefine.GATE_SNOTIFY_PKTYPECHANGE:
                {
                    netNotifyPKStateChange(mMsg);
                }
                break;

            //增加怪物信息
            case InterMsg.MsgDefine.GATE_SOTHPETATTRIB:
                {
                    netNotifyMonsterAddInfo(mMsg);
                }
                break;

            //增加召唤兽属性
            case InterMsg.MsgDefine.GATE_SSLVATTRIB:
                {
                    netNotifySlaveAddInfo(mMsg);
                }
                break;

            //玩家之间汉邦通知状态改变
            case InterMsg.MsgDefine.GATE_SOTHERATTRIB:
                {
                    netNotifyStatusChange(mMsg);
                }
                break;

            //地物的交谈
            case InterMsg.MsgDefine.GATE_SOTHERTALK:
                {
                    netNotifyItemTalk(mMsg);
                }
                break;

            //player之间玩家的交谈
            case InterMsg.MsgDefine.GATE_SOTHERCHAT:
                {
                    netNotifyPlayerTalk(mMsg);
                }
                break;

            //增加玩家positionid,弓手信息
            case InterMsg.MsgDefine.GATE_SPLAYERLIVEINFO:
                {
                    netNotifyPlayerAddInfo(mMsg);
                }
                break;

                //添加通报倒计时功能
            case InterMsg.MsgDefine.GATE_SCOUNTDOWN:
                {
                    netNotifyCountDown(mMsg);
                }
                break;
            //添加副本倒计时功能
            case InterMsg.MsgDefine.GATE_SFBCOUNTDOWN:
                {
                    netNotifyFBCountDown(mMsg);
                }
                break;
            //直接通知可否开X窗口
            case InterMsg.MsgDefine.GATE_ENABLEWINDOW:
                {
                    netNotifyEnableWindow(mMsg);
                }
                break;

            //小地图上地图之间衔接通知
            case InterMsg.MsgDefine.GATE_SAMAPNODE:
                {
                    netNotifyMiniMapConn(mMsg);
                }
                break;

            //播放特效指令
            case InterMsg.MsgDefine.GATE_SPLAYSKILLEFFECT:
                {
                    netNotifyPlayEffect(mMsg);
                }
                break;

            //使用技能变身技能
            case InterMsg.MsgDefine.GATE_SSKILLUSEGHOST:
                {
                    netNotifyUseSkillEx(mMsg);
                }
                break;

            //游戏内部参数
            case InterMsg.MsgDefine.GATE_GAMEPARAM:
                {
                    netNotifyGameParam(mMsg);
                }
                break;

            //PLAYER GC道具数量改变通知包 
            case InterMsg.MsgDefine.GATE_SINFO_ITEM_CHANGE:
                {
                    netNotifyInfoItemChange(mMsg);
                }
                break;
            //交易队友的道具
            case 216184:
                {
                    // This code shares netNotifyInfoItemChange with GATE_SINFO_ITEM_CHANGE.
                    netNotifyInfoItemChange(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_SSESSIONUPDATE:
                {
                    netNotifySessionClosed(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_SWARINFO: //m1080-20236321
                {
                    netNotifyWarInfo(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_SMAPOPTION:
                {
                    netNotifyMapOption(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_SOFFLINE:
                {
                    netNotifyGuildCondition(mMsg);

                }
                break;
            case InterMsg.MsgDefine.GATE_SADDHOLE:
                {
                    netNotifySlotAdd(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_CTEACHSKILL:
                {
                    netResMergeSteel(mMsg);
                }
                break;

            //装备强化成功失败
            case InterMsg.MsgDefine.GATE_CRESETDAMAGE:
                {
                    netResUpgradeEquip(mMsg);
                }
                break;

            //装备置换
            case InterMsg.MsgDefine.GATE_CRESETATT:
                {
                    netResExchangeUpgrade(mMsg);
                }
                break;

            //熔炼返回
            case InterMsg.MsgDefine.GATE_CRESBINDITEM:
                {
                    netResReRandAdd(mMsg);
                }
                break;

            //精炼返回
            case InterMsg.MsgDefine.GATE_CRESCLEAN:
                {
                    netResClean(mMsg);
                }
                break;

            //宝石融合返回
            case InterMsg.MsgDefine.GATE_CMERAGESTONE:
                {
                    netResGemStoneFusion(mMsg);
                }
                break;

            //宝石镶嵌返回
            case InterMsg.MsgDefine.GATE_CRESINFOSTONE:
                {
                    netResGemStoneInlay(mMsg);
                }
                break;

            //跳转Portal
            case InterMsg.MsgDefine.GATE_SGAMEURL:
                {
                    netNotifyURL(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_SMAPRELIVECOUNT:
                {
                    netNotifyInpositionReliveLevel(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_SSHOWSHOW:
                {
                    netNotifyGUIShowTag(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_SSETMODEL:
                {
                    netNotifySetModel(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_SEVERYDAYLVLIMIT:
                {
                    netNotifyChinaLimitLv(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_RECVHUANGLING:
                {
                    netNotifySignTime(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_SMONTALK:
                {
                    netNotifyMonsterChat(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_CSHUTDOWNSERVER:
                {
                    // The constant passed equals Command here, and no fields are read.
                    dispatchMsg(InterMsg.MsgDefine.GATE_CSHUTDOWNSERVER,null);
                }
                break;
            case InterMsg.MsgDefine.GATE_REQOFFLINEEXPINFO:
                {
                    netNotifyOfflineExpInfo(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_SCTEAMINFO:
                {
                    netNotifyTeamInfo(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_GET_CHART_INFO:
                {
                    netResGetChartInfo(mMsg);
                }
                break;
            //m1080148654 - 公寄寄售交易
            case InterMsg.MsgDefine.GATE_SLIST_SELL: 
                {
                    netResGetConsignBuyInfo(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_CURRENT_SELL_STATUS_CHANGED:
                {
                    netResConsignSellStatusChange(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_CGETHUNTLIFELIST:
                {
                    netResGetHuntLifeInfo(mMsg);
                }
                break;
            //新增兑换界面
            case InterMsg.MsgDefine.GATE_SSHOW_EXCHANGE_PLAYER_ITEM:
                {
                    netResInfoItemExchange(mMsg);
                }
                break;
            //新增兑换界面兑换
            case InterMsg.MsgDefine.GATE_CEXCHANGE_PLAYER_ITEM:
                {
                    netResItemExchange(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_SSYSALE:
                {
                    netNotifyProsperityChange(mMsg);
                }
                break;

            //聊天消息
            //地图聊天
            case InterMsg.MsgDefine.GATE_CMAP_CHAT:
                {
                    netResMapChat(mMsg);
                }
                break;
            //私聊
            case InterMsg.MsgDefine.GATE_CPRIVATE_CHAT:
                {
                    netResPrivateChat(mMsg);
                }
                break;
            //组队聊天
            case InterMsg.MsgDefine.GATE_CGROUP_CHAT:
                {
                    netResGroupChat(mMsg);
                }
                break;
            //军团聊天
            case InterMsg.MsgDefine.GATE_CGUILD_CHAT:
                {
                    netResGuildChat(mMsg);
                }
                break;
            //世界聊天
            case InterMsg.MsgDefine.GATE_CWORLD_CHAT:
                {
                    netResWorldChat(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_CINTENSIFYSTEELNOTCALCORRECT:
                {
                    netResUpgradeNoGold(mMsg);
                }
                break;
            //喇叭聊天
            case InterMsg.MsgDefine.GATE_CHORN_CHAT:
                {
                    netResHornChat(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_CNORMAL_CHAT:
                {
                    netResNormalChat(mMsg);
                }
                break;

            //Client打开通报的面板
            case InterMsg.MsgDefine.GATE_SOPENCHART:
                {
                    netNotifyGuiOpenPanel(mMsg);
                }
                break;

            //申请仙友返回
            case InterMsg.MsgDefine.GATE_APPLYFRIEND:
                {
                    netNotifyFriendChange(mMsg);
                }
                break;

            //解除仙友关系返回
            case InterMsg.MsgDefine.GATE_RELIEVE:
                {
                    // No body is read, and listeners receive null.
                    dispatchMsg(Command,null);
                }
                break;

            //处理系統公告
            case InterMsg.MsgDefine.GATE_SSENDSYSINFO:
                {
                    netNotifyBlackBoard(mMsg);
                }
                break;

            //获得额外属性表说明
            case InterMsg.MsgDefine.GATE_SITEMPLUSDESP:
                {
                    netNotifyItemPlusDesp(mMsg);
                }
                break;

            //设置/取消道具保护返回
            case InterMsg.MsgDefine.GATE_SNOTIFYRESUPDATE:
                {
                    netResProtectItem(mMsg);
                }
                break;

            //角色焦点变化
            case InterMsg.MsgDefine.GATE_SOTHERMAPFOCUS:
                {
                    netNotifyHighFocus(mMsg);
                }
                break;

            //合卷界面返回
            case InterMsg.MsgDefine.GATE_SGUIXJMERGE:
                {
                    netNotifyGuiShowMergeEquip(mMsg);
                }
                break;

            //任务列表返回
            case InterMsg.MsgDefine.GATE_SCURRENT_TASK_LIST:
                {
                    netNotifyListTalkList(mMsg);
                }
                break;
            //任务具体内容返回
            case InterMsg.MsgDefine.GATE_SSHOW_TASK_TITLE:
                {
                    netNotifyListTalkContent(mMsg);
                }
                break;
            //任务标题返回
            case InterMsg.MsgDefine.GATE_SSHOW_TASK_CONTENT:
                {
                    netNotifyListTalkTitle(mMsg);
                }
                break;

            //显示界面
            case InterMsg.MsgDefine.GATE_SXFZ:
                {
                    netNotifyFreeDirectFly(mMsg);
                }
                break;
            //显示界面
            case InterMsg.MsgDefine.GATE_SFLYEND:
                {
                    netNotifyGotoEnd(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_SUPDATUMVIP:
                {
                    netNotifyVipInfo(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_SISVIP:
                {
                    netNotifyIfVip(mMsg);
                }
                break;
			
			case InterMsg.MsgDefine.GATE_SVIPDRAWSTATUS:
                {
                    netNotifyVipDrawStatus(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_SNOVIPEFFECT:
                {
                    netNotifyHaveNoVipProps(mMsg);
                }
                break;

            //请求活动列表返回
            case InterMsg.MsgDefine.GATE_CSRESCGIVELIST:
                {
                    netNotifyTreasuresList(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_SSTRONGINFO:
                {
                    netNotifyItemStrongInfo(mMsg);
                }
                break;
            //合成信息返回
            case InterMsg.MsgDefine.GATE_CMERAGEINFO:
                {
                    netNotifyGemFusionInfo(mMsg);
                }
                break;
            //增加领取翅膀功能
            case InterMsg.MsgDefine.GATE_OBTAINWING:
                {
                    netNotifyShowGiftList(mMsg);
                }
                break;
            //增加领取翅膀功能
            case InterMsg.MsgDefine.GATE_RESRECVWING:
                {
                    mDic = new Dictionary<object, object>();
                    // The type and status are forwarded as read.
                    mDic.Add("type", mMsg.readInt());
                    mDic.Add("stat", mMsg.readInt());
                    dispatchMsg(Command, mDic);
                }
                break;
            //新添加战斗数据
            case InterMsg.MsgDefine.GATE_SSHOWSTRATAGEM_IDPOINT:
                {
                    netNotifyAutoFight(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_PLAYERREQSHOWEQUIP:
                {
                    netNotifyEquipWindow(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_SEQUIPCHANGED:
                {
                    netNotifyEmailChangePack(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_PLAYERREQOTHEREQUIP:
                {
                    netNotifyTargetEquipWindow(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_SYNCEQUIPDATA:
                {
                    netNotifyEquipData(mMsg);
                }
                break;

            //VIP升级界面刷新
            case InterMsg.MsgDefine.GATE_SNOTIFYSHOWTEQUPMSG:
                {
                    netNotifyVipChange(mMsg);
                }
                break;

            //增加军团商店, 阵眼界面已包含
            case InterMsg.MsgDefine.GATE_SRESPUFFERYITEM:
                {
                    netNotifyGuildShop(mMsg);
                }
                break;


            //m1080148927 精一半
            case InterMsg.MsgDefine.GATE_JY_BX:
                {
                    netNotifyStrengthenParam(mMsg);
                }
                break;

            //--宝箱快神速
            case InterMsg.MsgDefine.GATE_SPEED_TOP:
                {
                    netNotifyFastStrengthen(mMsg);
                }
                break;
            //首冲大礼包
            case InterMsg.MsgDefine.GATE_SHOW_BIGGIFT:
                {
                    netNotifyNewFunction(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_CSYNACTIVITYLV:
                {
                    netNotifyActivityLevel(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_CSECRETGIVEINFO:
                {
                    netNotifySecretParam(mMsg);
                }
                break;

            //存盘
            case InterMsg.MsgDefine.GATE_CSAVEPICKINGRESULT:
                {
                    netNotifySecretResult(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_CSAVEPICKINGTYPE:
                {
                    netNotifySecretType(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_CSYNGUILDLV:
                {
                    netNotifyGuildLevel(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_CZOMEEVERYDAY:
                {
                    cNotifyEveryDayWindowid(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_RESINITIATIVEMOVE:
                {
                    netNotifyMainPlayerLocalPosition(mMsg);
                }
                break;

            //Email相关
            case InterMsg.MsgDefine.GATE_SSENDMAIL:
                {
                    netNotifyNewMail(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_SREMOVEMSG:
                {
                    netNotifyDeleteMessages(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_ASKMSG:
                {
                    netNotifyMail(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_GETTITLE:
                {
                    netNotifyMailTitle(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_CONTENT:
                {
                    netNotifyMailData(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_GETMSGITEM:
                {
                    netNotifyMailItem(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_SMAKEWING:
                {
                    netNotifyMountDesp(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_SMAKEWINGITEM:
                {
                    netNotifyMountChange(mMsg);
                }
                break;
            case InterMsg.MsgDefine.GATE_SMAKEWINGUSE:
                {
                    netNotifyActivatedMount(mMsg);
                }
                break;

            //坐骑培养返回
            case InterMsg.MsgDefine.GATE_TRAINRES:
                {
                    netNotifyMountTrainAttributeInfo(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_SSDELWINGITEM:
                {
                    netNotifyInfoMountChange(mMsg);
                }
                break;

            //坐骑培养或镶嵌返回
            case InterMsg.MsgDefine.GATE_OPERATERES:
                {
                    netNotifyOperatorMount(mMsg);
                }
                break;

            case InterMsg.MsgDefine.GATE_SADDEXP:
                {
                    netNotifyMountExpChange(mMsg);
                }
                break;

            //坐骑培养界面返回
            case InterMsg.MsgDefine.GATE_SVIEWCHANGE:
                {
                    netNotifyMountSystemAttributeChange(mMsg);
                }
                break;

            //坐骑商店返回
            case InterMsg.MsgDefine.GATE_SORESBUYGOODS:
                {
                    netNotifyMountShopData(mMsg);
                }
                break;

            //获取坐骑等级信息
            case InterMsg.MsgDefine.GATE_SCNAMELEVEL:
                {
                    netNotifyInfoMountTLevelinfo(mMsg);
                }
                break;

            case 16382:
                {
                    netNotifyNPCNameChange(mMsg);
                }
                break;
            case 16386:
                {
                    netNotifySkillDesp(mMsg);
                }
                break;
            case 16425:
                {
                    netNotifyItemPrayChange(mMsg);
                }
                break;
            case 16388:
                {
                    netNotifyItemStrongChange(mMsg);
                }
                break;
            case 16389:
                {
                    netNotifyItemTalismanChange(mMsg);
                }
                break;
            case 16390:
                {
                    netNotifyInfoItemStrongChange(mMsg);
                }
                break;
            case 16417:
                {
                    netNotifyInfoItemExtraChange(mMsg);
                }
                break;
            case 16418:
                {
                    netNotifyTradeItemExtraChange(mMsg);
                }
                break;
            case 16391:
                {
                    netNotifyInfoItemTalismanChange(mMsg);
                }
                break;
            case 16392:
                {
                    netNotifyTradeItemStrongChange(mMsg);
                }
                break;
            case 16393:
                {
                    netNotifyTradeItemTalismanChange(mMsg);
                }
                break;
            case 16394:
                {
                    netNotifyMountEquipChange(mMsg);
                }
                break;
            case 16380:
                {
                    netNotifySuitSetDesp(mMsg);
                }
                break;
            case 16395:
                {
                    netNotifyUpGradeLevelAddRate(mMsg);
                }
                break;

            //外形改变返回
            case InterMsg.MsgDefine.GATE_SCHANGEAPPEAR:
                {
                    netNotifyChartPlayerFacade(mMsg);
                }
                break;

            //坐骑强化返回
            case InterMsg.MsgDefine.GATE_SRESREINING:
                {
                    netNotifyRearmResutl(mMsg);
                }
                break;

            //精力回复返回
            case InterMsg.MsgDefine.GATE_SRESRECOVERSTRENGTH:
                {
                    mDic = new Dictionary<object, object>();
                    // Only the type is forwarded.
                    mDic.Add("type", mMsg.readInt());
                    dispatchMsg(Command, mDic);
                }
                break;
            //法宝合成界面道具
            case InterMsg.MsgDefine.GATE_GETMIXITEM:
                {
                    Int32 iMixShenId, iMixShenType, iMixShenLevel;
                    // Each entry is three ints. An id already in InterItemDef.shenqi keeps its
                    // first record and the new one is dropped, and nothing is dispatched.
                    Int32 ishenCount = mMsg.readInt();
                    for (int ishenIndex = 0; ishenIndex < ishenCount; ++ishenIndex)
                    {
                        iMixShenId = mMsg.readInt();
                        iMixShenType = mMsg.readInt();
                        iMixShenLevel = mMsg.readInt();
                        if (!InterMsg.InterItemDef.shenqi.ContainsKey(iMixShenId))
                        {
                            Dictionary<string, Int32> shenqi = new Dictionary<string, int>();
                            shenqi.Add("id", iMixShenId);
                            shenqi.Add("type", iMixShenType);
                            shenqi.Add("level", iMixShenLevel);
                            InterMsg.InterItemDef.shenqi.Add(iMixShenId, shenqi);
                        }
                    }
                }
                break;
            //成就属性总统计
            case InterMsg.MsgDefine.GATE_SUPDATUM_ACHVATTR:
                {
                    netNotifyAchSysAttrib(mMsg);
                }
                break;

            //刷新成就显示s2c
            case InterMsg.MsgDefine.GATE_SSHOW_ACH_PROGRESS:
                {
                    netNotifyAchieveChange(mMsg);
                }
                break;
            //称号属性总统计均发送：六维+四属性
            case InterMsg.MsgDefine.GATE_SUPDATUM_TITLEALL:
                {
                    netNotifyTitleSysAttributeChange(mMsg);
                }
                break;
            //称号已装备显示更新
            case InterMsg.MsgDefine.GATE_SUPDATUM_TITLE:
                {
                    netNotifyTitleChange(mMsg);
                }
                break;
            //刷新客户端称号系统
            case InterMsg.MsgDefine.GATE_REFLECHPAGES:
                {
                    netNotifyTitleUsed(mMsg);
                }
                break;
            //世界等级经验加成
            case InterMsg.MsgDefine.GATE_SSENDARRVIUPLV: //m1080-6381313
                {
                    netNotifyWorldLevelEffect(mMsg);
                }
                break;

            //--常用lua处理序列
            case InterMsg.MsgDefine.GATE_CRESPARAM320:
                {
                    netResCommonLuaMsg(mMsg);
                }
                break;


            //--角色配饰状态
            case InterMsg.MsgDefine.GATE_GETSNJ_INFO:
                {
                    // The status int is dispatched as read.
                    dispatchMsg(Command,mMsg.readInt());
                }
                break;

            case InterMsg.MsgDefine.GATE_SCONTROL_CHANGE_SUIT_MARK:
                {
                    Int32 _changeTo = mMsg.readInt();
                    Int32 _param = mMsg.readInt();
                    // _param 0 sets mSuitMark and 1 sets mSJSuitMark. Other values set nothing,
                    // but null is still dispatched.
                    if (_param == 0)
                    {
                        mMainCharacter.mSuitMark = _changeTo;
                    }
                    if (_param == 1)
                    {
                        mMainCharacter.mSJSuitMark = _changeTo;
                    }
                    dispatchMsg(Command, null);
                }
                break;

            case InterMsg.MsgDefine.GATE_UPDATE_EXP:
                {
                    mDic = new Dictionary<object, object>();
                    // The amount and source are forwarded without touching mExperience.
                    mDic.Add("exp", mMsg.readInt());
                    mDic.Add("src", mMsg.readInt());
                    dispatchMsg(Command,mDic);
                }
                break;

            case InterMsg.MsgDefine.GATE_CHANGE_TARGETNAME:
                {
                    Int32 ghostID = mMsg.readInt();
                    string _str = readString(mMsg);
                    // A ghost id missing from the table makes the indexer throw
                    // KeyNotFoundException, which the empty catch absorbs, so the message is still
                    // dispatched.
                    try
                    {
                        lock (mMap.mGhosts)
                        {
                            mMap.mGhosts[ghostID.ToString()].TargetName = _str;
                        }
                    }
                    catch
                    { }
                    // This case and the GATE_ADD_SJ cases call MsgDispatch.SendMsg directly, with
                    // false as the third argument, rather than dispatchMsg.
                    MsgDispatch.SendMsg(Command, null, false);

                }
                break;
            case InterMsg.MsgDefine.GATE_ADD_SJ:
                {
                    // Twenty-eight ints in fixed order: the owner id, the record id, then 26
                    // attribute values.
                    Int32 playerID = mMsg.readInt();
                    Int32 shijieid = mMsg.readInt();
                    Int32 _gender = mMsg.readInt();
                    Int32 _job = mMsg.readInt();
                    Int32 _level = mMsg.readInt();
                    Int32 _hp = mMsg.readInt();
                    Int32 _maxhp = mMsg.readInt();
                    Int32 _mp = mMsg.readInt();
                    Int32 _maxmp = mMsg.readInt();
                    Int32 _ac = mMsg.readInt();
                    Int32 _maxac = mMsg.readInt();
                    Int32 _mac = mMsg.readInt();
                    Int32 _maxmac = mMsg.readInt();
                    Int32 _dc = mMsg.readInt();
                    Int32 _maxdc = mMsg.readInt();
                    Int32 _mc = mMsg.readInt();
                    Int32 _maxmc = mMsg.readInt();
                    Int32 _sc = mMsg.readInt();
                    Int32 _maxsc = mMsg.readInt();
                    Int32 _dodge = mMsg.readInt();
                    Int32 _accuracy = mMsg.readInt();
                    Int32 _critvalue = mMsg.readInt();
                    Int32 _critrate = mMsg.readInt();
                    Int32 _suitsetsign = mMsg.readInt();
                    Int32 _lucky = mMsg.readInt();
                    Int32 _r_ecovery = mMsg.readInt();
                    Int32 _mDeCrit = mMsg.readInt();
                    Int32 _mCritInjureFree = mMsg.readInt();
                    // InitSJData runs once, on the first such message, and isFirstLoadSJ is set
                    // before the call so the check fails on later messages.
                    if (!SQCtrl.Instance.isFirstLoadSJ)
                    {
                        SQCtrl.Instance.isFirstLoadSJ = true;
                        InitSJData();
                    }
                    lock (mMap.mGhosts)
                    {
                        // The record is written into the ghost table whether or not it exists. An
                        // existing ghost keeps its other fields while these 26 are overwritten,
                        // and a new one gets only these.
                        if (Global.mInterClient.mMap.mGhosts.ContainsKey(shijieid.ToString()))
                        {
                            InterMsg.InterGhost g = Global.mInterClient.mMap.mGhosts[shijieid.ToString()];
                            g.mGhostGender = _gender;
                            g.mGhostJob = _job;
                            g.mLevel = _level;
                            g.mHp = _hp;
                            g.mMaxHp = _maxhp;
                            g.mMp = _mp;
                            g.mMaxMp = _maxmp;
                            g.mAC = _ac;
                            g.mMaxAC = _maxac;
                            g.mMAC = _mac;
                            g.mMaxMAC = _maxmac;
                            g.mDC = _dc;
                            g.mMaxDC = _maxdc;
                            g.mMC = _mc;
                            g.mMaxMC = _maxmc;
                            g.mSC = _sc;
                            g.mMaxSC = _maxsc;
                            g.mDodge = _dodge;
                            g.mAccuracy = _accuracy;
                            g.mCritical = _critvalue;
                            g.mCritRate = _critrate;
                            g.mSJSuitMark = _suitsetsign;
                            g.mLuckyValue = _lucky;
                            g.mLife_Recovery = _r_ecovery;
                            g.mDeCrit = _mDeCrit;
                            g.mCritInjureFree = _mCritInjureFree;
                        }
                        else
                        {
                            InterMsg.InterGhost g = new InterMsg.InterGhost();
                            g.mGhostGender = _gender;
                            g.mGhostJob = _job;
                            g.mLevel = _level;
                            g.mHp = _hp;
                            g.mMaxHp = _maxhp;
                            g.mMp = _mp;
                            g.mMaxMp = _maxmp;
                            g.mAC = _ac;
                            g.mMaxAC = _maxac;
                            g.mMAC = _mac;
                            g.mMaxMAC = _maxmac;
                            g.mDC = _dc;
                            g.mMaxDC = _maxdc;
                            g.mMC = _mc;
                            g.mMaxMC = _maxmc;
                            g.mSC = _sc;
                            g.mMaxSC = _maxsc;
                            g.mDodge = _dodge;
                            g.mAccuracy = _accuracy;
                            g.mCritical = _critvalue;
                            g.mCritRate = _critrate;
                            g.mSJSuitMark = _suitsetsign;
                            g.mLuckyValue = _lucky;
                            g.mLife_Recovery = _r_ecovery;
                            g.mDeCrit = _mDeCrit;
                            g.mCritInjureFree = _mCritInjureFree;
                            Global.mInterClient.mMap.mGhosts.Add(shijieid.ToString(), g);
                        }
                        // The id is dispatched for every record, before the checks below decide
                        // whether SJAttribute changes.
                        MsgDispatch.SendMsg(Command, shijieid, false);
                    }
                    // SJAttribute is updated only when it has no id yet, already holds this id or
                    // holds -99, and only when playerID equals the main character's id. Otherwise
                    // the method returns here.
                    if (Global.mInterClient.mMainCharacter.SJAttribute.ContainsKey("id") && Global.mInterClient.mMainCharacter.SJAttribute["id"] != (int)shijieid
                        && Global.mInterClient.mMainCharacter.SJAttribute["id"] != -99) return;
                    if (Global.mInterClient.mMainCharacter.mID != playerID) return;
                    // The id is written first, then the same 26 values under string keys, and a
                    // second dispatch with null follows.
                    mMainCharacter.SJAttribute["id"] = shijieid;
                    mMainCharacter.SJAttribute["gender"] = _gender;
                    mMainCharacter.SJAttribute["job"] = _job;
                    mMainCharacter.SJAttribute["level"] = _level;
                    mMainCharacter.SJAttribute["hp"] = _hp;
                    mMainCharacter.SJAttribute["maxhp"] = _maxhp;
                    mMainCharacter.SJAttribute["mp"] = _mp;
                    mMainCharacter.SJAttribute["maxmp"] = _maxmp;
                    mMainCharacter.SJAttribute["ac"] = _ac;
                    mMainCharacter.SJAttribute["maxac"] = _maxac;
                    mMainCharacter.SJAttribute["mac"] = _mac;
                    mMainCharacter.SJAttribute["maxmac"] = _maxmac;
                    mMainCharacter.SJAttribute["dc"] = _dc;
                    mMainCharacter.SJAttribute["maxdc"] = _maxdc;
                    mMainCharacter.SJAttribute["mc"] = _mc;
                    mMainCharacter.SJAttribute["maxmc"] = _maxmc;
                    mMainCharacter.SJAttribute["sc"] = _sc;
                    mMainCharacter.SJAttribute["maxsc"] = _maxsc;
                    mMainCharacter.SJAttribute["dodge"] = _dodge;
                    mMainCharacter.SJAttribute["accuracy"] = _accuracy;
                    mMainCharacter.SJAttribute["critvalue"] = _critvalue;
                    mMainCharacter.SJAttribute["critrate"] = _critrate;
                    mMainCharacter.SJAttribute["suitsetsign"] = _suitsetsign;
                    mMainCharacter.SJAttribute["lucky"] = _lucky;
                    mMainCharacter.SJAttribute["lifer_ecovery"] = _r_ecovery;
                    mMainCharacter.SJAttribute["mDeCrit"] = _mDeCrit;
                    mMainCharacter.SJAttribute["mCritInjureFree"] = _mCritInjureFree;
                    MsgDispatch.SendMsg(Command, null, false);
                }
                break;
            //添加单个技能s2c
            case InterMsg.MsgDefine.GATE_ADD_SJ_SKILL:
                {
                    Int32 sjskillid = mMsg.readInt();
                    Int32 skilllevel = mMsg.readInt();
                    Int32 autoUse = mMsg.readInt();
                    Int32 coldTime = mMsg.readInt();
                    Dictionary<string, Int32> sjskill = new Dictionary<string, int>();
                    sjskill.Add("skillid", sjskillid);
                    sjskill.Add("level", skilllevel);
                    sjskill.Add("autoUse", autoUse);
                    sjskill.Add("cd", coldTime);
                    // Skills are stored by id in mSlaveSkills, replacing any earlier record.
                    // mSlaveSkills is the dictionary created in GATE_SMYINFO.
                    mMainCharacter.mSlaveSkills[sjskillid] = sjskill;
                    MsgDispatch.SendMsg(Command, sjskillid, false);
                }
                break;
            case InterMsg.MsgDefine.GATE_DEL_SJ_SKILL:
                {
                    Int32 sjskillid = mMsg.readInt();
                    Int32 skillcooltime = mMsg.readInt();
                    // This code also writes a record rather than removing one: level and autoUse
                    // are set to 1 and cd to the received cooldown, replacing any earlier record
                    // for that id.
                    Dictionary<string, Int32> sjskill = new Dictionary<string, int>();
                    sjskill.Add("skillid", sjskillid);
                    sjskill.Add("level", 1);
                    sjskill.Add("autoUse", 1);
                    sjskill.Add("cd", skillcooltime);
                    mMainCharacter.mSlaveSkills[sjskillid] = sjskill;
                    MsgDispatch.SendMsg(Command, sjskillid, false);
                }
                break;
            case InterMsg.MsgDefine.GATE_MONSTER_MAP_RESOURCE:
                {
                    Int32 resourceid = mMsg.readInt();
                    Int32 level = mMsg.readInt();

                    // Levels are kept per resource id, and a repeat overwrites the old level. The
                    // whole dictionary is dispatched, not just the changed entry.
                    if(mMap.mMainSJId.ContainsKey( resourceid ))
                    {
                        mMap.mMainSJId[resourceid] = level;
                    }
                    else
                    {
                        mMap.mMainSJId.Add(resourceid,level);
                    }
                    MsgDispatch.SendMsg(Command, mMap.mMainSJId, false);
                }
                break;
            default:
                {
                    // Unknown codes go to S_C_OnNewMessageReceived with the body still unread.
                    S_C_OnNewMessageReceived(Command,mMsg);
                }
                break;
        }
        // This runs after every case that reaches the end of the switch. The early returns in
        // GATE_ADD_SJ leave the method first, so in those paths mLastCommand keeps the previous
        // command.
        mLastCommand = Command;
    }
}
