/*
 * Decodes server messages about trading, other players' equipment, item definitions, equipment
 * strengthening, the guild shop and guild log, secret books, and mail. Every handler reads its
 * fields from one ByteArray cursor in a fixed order, so each read sequence must match the server's
 * field order exactly. Some handlers update shared client state: the main character's trade
 * dictionaries, mMap.mMiniGhosts, mEquipWindow, mTargetEquipWindow, mItemDesp2, the strengthen
 * tables and mGuildList. Others only pack values into a dictionary or list and pass it to
 * dispatchMsg under a numeric id for UI listeners. Definitions cached in mItemDesp2 supply the
 * mSubType that the item-change handlers copy onto items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AFEngine;
using InterMsg;

public partial class InterClient : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Applies one trade-slot update to the main character's own offer (trade_type 100) or to the
    /// partner's offer (trade_type 101). Any other trade_type still consumes all fields from the
    /// message and still fires 16184, but changes no dictionary.
    /// </summary>
    private void netNotifyTradeItemChange(ByteArray msg)
    {
        InterItem item;
        // Read first because it picks the target dictionary below; the slot index that follows
        // becomes the dictionary key.
        int trade_type = msg.readInt();
        int index = msg.readInt();
        int typeID = msg.readInt();
        int durabilityMax = msg.readInt();
        int duration = msg.readInt();
        int validation = msg.readInt();
        int remainTime = msg.readInt();
        int itemFlags = msg.readInt();
        int addAC = msg.readInt();
        int addMAC = msg.readInt();
        int addDC = msg.readInt();		// 攻击力
        int addMC = msg.readInt();		// 魔法力
        int addSC = msg.readInt();		// 道术
        int luck = msg.readInt();
        int show_flags = msg.readInt();
        int protect = msg.readInt();
        int itemlv = msg.readInt();
        int itemexp = msg.readInt();
        int addHp = msg.readInt();
        int addMp = msg.readInt();
        int crith = msg.readInt();
        int zipnum = msg.readInt();
        // Eight reads covering four wash-pray slots, each read as an add value followed by its
        // flags, slot 1 through 4.
        int WashPrayAdd1 = msg.readInt(), WashPrayflags1 = msg.readInt(), WashPrayAdd2 = msg.readInt(), WashPrayflags2 = msg.readInt(),
         WashPrayAdd3 = msg.readInt(), WashPrayflags3 = msg.readInt(),WashPrayAdd4 = msg.readInt(),WashPrayflags4 = msg.readInt();
        int Comat_effectiveness = msg.readInt();
        
        // Stays null when trade_type is neither 100 nor 101, and that skips the whole update.
        Dictionary<object, object> temp_dictionary = null;

        if (trade_type == 100)
        {
            temp_dictionary = mMainCharacter.mThisTradeItems;
        }
        else if (trade_type == 101)
        {
            temp_dictionary = mMainCharacter.mDesTradeItems;
        }


        if (temp_dictionary != null)
        {

            // Keys are boxed ints in a Dictionary<object, object>, so this lookup matches the
            // entry stored under item.mPosition when the int values are equal.
            if (temp_dictionary.ContainsKey(index))
            {
                // Both sides take the lock on the mDesTradeItems object, even when the target is
                // mThisTradeItems. Other code that locks the same object is therefore held off
                // from either kind of update.
                lock (mMainCharacter.mDesTradeItems)
                {

                    item = (InterItem)temp_dictionary[index];

                    item.mTypeID = typeID;
                    item.mDuraMax = durabilityMax;
                    item.mDuration = duration;
                    item.mValidation = validation;
                    item.mRemainTime = remainTime;
                    // The absolute deadline is the remaining time plus the current time, in
                    // whatever unit AFUtils.GetCurrentTime uses. Example: remainTime 3600 at time
                    // 1000 gives mDeadline 4600.
                    item.mDeadline = remainTime + AFUtils.GetCurrentTime();
                    item.mItemFlags = itemFlags;
                    item.mAddAC = addAC;
                    item.mAddMAC = addMAC;
                    item.mAddDC = addDC;
                    item.mAddMC = addMC;
                    item.mAddSC = addSC;
                    item.mAddHp = addHp;
                    item.mAddMp = addMp;
                    item.mLuck = luck;
                    item.show_flags = show_flags;
                    item.mProtect = protect;
                    item.mCritRate = crith;
                    item.mItemlevel = itemlv;
                    item.mItemexp = itemexp;
                    item.mZipNum = zipnum;
                    item.mWashPrayAdd1 = WashPrayAdd1;
                    item.mWashPrayflags1 = WashPrayflags1;
                    item.mWashPrayAdd2 = WashPrayAdd2;
                    item.mWashPrayflags2 = WashPrayflags2;
                    item.mWashPrayAdd3 = WashPrayAdd3;
                    item.mWashPrayflags3 = WashPrayflags3;
                    item.mWashPrayAdd4 = WashPrayAdd4;
                    item.mWashPrayflags4 = WashPrayflags4;
                    item.mComat_effectiveness = Comat_effectiveness;						// 物品战斗力

                    // A type id of zero or less means the slot is now empty. The entry is removed,
                    // even though its fields were just overwritten.
                    if (item.mTypeID <= 0)	// id = 0 没有物品
                    {
                        temp_dictionary.Remove(index);
                    }
                    else
                    {
                        // The sub type comes from the cached item definition. If that type id has
                        // not been cached yet, the item keeps the mSubType it already had.
                        lock (mItemDesp2)
                        {
                            if (mItemDesp2.ContainsKey(item.mTypeID))
                            {
                                item.mSubType = mItemDesp2[item.mTypeID].SubType;
                            }
                        }
                    }
                }
            }
            else	// 新创建
            {
                // No entry exists for this slot yet, so a fresh item is built with mPosition set
                // to the slot index.
                item = new InterItem();

                item.mPosition = index;
                item.mTypeID = typeID;
                item.mDuraMax = durabilityMax;
                item.mDuration = duration;
                item.mValidation = validation;
                item.mRemainTime = remainTime;
                item.mDeadline = remainTime + AFUtils.GetCurrentTime();
                item.mItemFlags = itemFlags;
                item.mAddAC = addAC;
                item.mAddMAC = addMAC;
                item.mAddDC = addDC;
                item.mAddMC = addMC;
                item.mAddSC = addSC;
                item.mAddHp = addHp;
                item.mAddMp = addMp;
                item.mLuck = luck;
                item.show_flags = show_flags;
                item.mProtect = protect;
                item.mCritRate = crith;
                item.mItemlevel = itemlv;
                item.mItemexp = itemexp;
                item.mZipNum = zipnum;
                item.mWashPrayAdd1 = WashPrayAdd1;
                item.mWashPrayflags1 = WashPrayflags1;
                item.mWashPrayAdd2 = WashPrayAdd2;
                item.mWashPrayflags2 = WashPrayflags2;
                item.mWashPrayAdd3 = WashPrayAdd3;
                item.mWashPrayflags3 = WashPrayflags3;
                item.mWashPrayAdd4 = WashPrayAdd4;
                item.mWashPrayflags4 = WashPrayflags4;
                item.mComat_effectiveness = Comat_effectiveness;						// 物品战斗力


                // An empty slot (type id of zero or less) that was not already present is simply
                // not stored.
                if (item.mTypeID > 0)	// id = 0 没有物品
                {


                    lock (mItemDesp2)
                    {
                        if (mItemDesp2.ContainsKey(item.mTypeID))
                        {
                            item.mSubType = mItemDesp2[item.mTypeID].SubType;
                        }
                    }

                    lock (mMainCharacter.mDesTradeItems)
                    {
                        // Stored under mPosition, which equals the incoming index, so a later
                        // update for the same slot hits the branch above.
                        temp_dictionary[item.mPosition] = item;
                    }
                }

            }
        }
        // Fired after every trade-item message, whether or not a dictionary changed.
        dispatchMsg(16184, null, false);
    }

    /// <summary>
    /// Applies one equipment-slot update for another object, keyed by its object id, into that
    /// object's mInfoItems. The layout differs from the trade message: it has no validation,
    /// remain-time or show-flags fields. This handler fires no UI message.
    /// </summary>
    private void netNotifyInfoItemChange(ByteArray msg)
    {
        InterItem item;

        // The object id arrives as a signed int and is reinterpreted as uint. Example: -1 becomes
        // 4294967295.
        uint Oid = (uint)msg.readInt();
        int position = msg.readInt();
        int typeID = msg.readInt();
        int durabilityMax = msg.readInt();
        int duration = msg.readInt();
        int itemFlags = msg.readInt();
        int addAC = msg.readInt();
        int addMAC = msg.readInt();
        int addDC = msg.readInt();		// 攻击力
        int addMC = msg.readInt();		// 魔法力
        int addSC = msg.readInt();		// 道术
        int luck = msg.readInt();
        int protect = msg.readInt();
        int itemlv = msg.readInt();
        int itemexp = msg.readInt();
        int addHp = msg.readInt();
        int addMp = msg.readInt();
        int crith = msg.readInt();
        int zipnum = msg.readInt();
        int WashPrayAdd1 = msg.readInt(), WashPrayflags1 = msg.readInt(), WashPrayAdd2 = msg.readInt(), WashPrayflags2 = msg.readInt(),
        WashPrayAdd3 = msg.readInt(), WashPrayflags3 = msg.readInt(),WashPrayAdd4 = msg.readInt(),WashPrayflags4 = msg.readInt();
        int Comat_effectiveness = msg.readInt();

        InterGhost ghost;
        // An unknown object id gets a new placeholder InterGhost, so equipment can accumulate
        // before any other data for that object arrives.
        lock (mMap.mMiniGhosts)
        {
            if (mMap.mMiniGhosts.ContainsKey(Oid))
            {
                ghost = mMap.mMiniGhosts[Oid];
            }
            else
            {
                mMap.mMiniGhosts[Oid] = new InterGhost();
                ghost = mMap.mMiniGhosts[Oid];
            }
        }

        if (ghost != null)
        {
            // Items are keyed by equipment position. An existing entry is updated in place;
            // otherwise a new one is created.
            if (ghost.mInfoItems.ContainsKey(position))
            {
                item = (InterItem)ghost.mInfoItems[position];

                item.mTypeID = typeID;
                item.mDuraMax = durabilityMax;
                item.mDuration = duration;
                item.mItemFlags = itemFlags;
                item.mAddAC = addAC;
                item.mAddMAC = addMAC;
                item.mAddDC = addDC;
                item.mAddMC = addMC;
                item.mAddSC = addSC;
                item.mAddHp = addHp;
                item.mAddMp = addMp;
                item.mLuck = luck;
                item.mProtect = protect;
                item.mCritRate = crith;
                item.mItemlevel = itemlv;
                item.mItemexp = itemexp;
                item.mZipNum = zipnum;
                item.mWashPrayAdd1 = WashPrayAdd1;
                item.mWashPrayflags1 = WashPrayflags1;
                item.mWashPrayAdd2 = WashPrayAdd2;
                item.mWashPrayflags2 = WashPrayflags2;
                item.mWashPrayAdd3 = WashPrayAdd3;
                item.mWashPrayflags3 = WashPrayflags3;
                item.mWashPrayAdd4 = WashPrayAdd4;
                item.mWashPrayflags4 = WashPrayflags4;
                item.mComat_effectiveness = Comat_effectiveness;						//物品战斗力
                // A type id of zero or less empties the position by removing its entry.
                if (item.mTypeID <= 0)	// id = 0 没有物品
                {
                    ghost.mInfoItems.Remove(position);
                }
                else
                {
                    // Written back under mPosition, which was set to this same position when the
                    // item was first created.
                    ghost.mInfoItems[item.mPosition] = item;

                    // The sub type is copied from the cached definition when one exists; otherwise
                    // the previous value stays.
                    lock (mItemDesp2)
                    {
                        if (mItemDesp2.ContainsKey(item.mTypeID))
                        {
                            item.mSubType = mItemDesp2[item.mTypeID].SubType;
                        }
                    }
                }
            }
            else	// 新创建
            {
                // First data for this position, so a new item is built with mPosition set to the
                // incoming position.
                item = new InterItem();

                item.mPosition = position;
                item.mTypeID = typeID;
                item.mDuraMax = durabilityMax;
                item.mDuration = duration;
                item.mItemFlags = itemFlags;
                item.mAddAC = addAC;
                item.mAddMAC = addMAC;
                item.mAddDC = addDC;
                item.mAddMC = addMC;
                item.mAddSC = addSC;
                item.mAddHp = addHp;
                item.mAddMp = addMp;
                item.mLuck = luck;
                item.mProtect = protect;
                item.mCritRate = crith;
                item.mItemlevel = itemlv;
                item.mItemexp = itemexp;
                item.mZipNum = zipnum;
                item.mWashPrayAdd1 = WashPrayAdd1;
                item.mWashPrayflags1 = WashPrayflags1;
                item.mWashPrayAdd2 = WashPrayAdd2;
                item.mWashPrayflags2 = WashPrayflags2;
                item.mWashPrayAdd3 = WashPrayAdd3;
                item.mWashPrayflags3 = WashPrayflags3;
                item.mWashPrayAdd4 = WashPrayAdd4;
                item.mWashPrayflags4 = WashPrayflags4;
                item.mComat_effectiveness = Comat_effectiveness;						//物品战斗力

                if (item.mTypeID > 0)	// id = 0 没有物品
                {
                    lock (mItemDesp2)
                    {
                        if (mItemDesp2.ContainsKey(item.mTypeID))
                        {
                            item.mSubType = mItemDesp2[item.mTypeID].SubType;
                        }
                    }

                    // Only positions holding a real item (type id above zero) are added.
                    ghost.mInfoItems[item.mPosition] = item;
                }

            }
        }
    }

    /// <summary>
    /// Reads the trade summary in order: own money, vcoin and submit state; the target name; the
    /// partner's money, vcoin, submit state and level. It then fires 16183.
    /// </summary>
    private void netNotifyTradeInfo(ByteArray msg)
    {

        mMainCharacter.mTradeGameMoney = msg.readInt();
        mMainCharacter.mTradeVcoin = msg.readInt();
        mMainCharacter.mTradeSubmit = msg.readInt();
        mMainCharacter.mTradeTarget = readString(msg);
        mMainCharacter.mTradeDesGameMoney = msg.readInt();
        mMainCharacter.mTradeDesVcoin = msg.readInt();
        mMainCharacter.mTradeDesSubmit = msg.readInt();
        mMainCharacter.mTradeDesLevel = msg.readInt();
        // An empty target name means no trade is active. Both item dictionaries are replaced with
        // new empty ones, which drops every slot entry.
        if (mMainCharacter.mTradeTarget.Length <= 0)
        {
            // New instances are assigned rather than the old ones cleared, so code still holding a
            // reference to an old dictionary keeps seeing its old contents.
            mMainCharacter.mThisTradeItems = new Dictionary<object, object>();
            mMainCharacter.mDesTradeItems = new Dictionary<object, object>();
        }

        dispatchMsg(16183, null, false);
    }



    #region 止杀刀记录挂机开关信息
    /// <summary>
    /// Takes nothing from the message body. It only fires 16283 with an empty dictionary.
    /// </summary>
    private void netNotifyAutoFight(ByteArray msg)
    {
        Dictionary<object, object> content = new Dictionary<object, object>();
        dispatchMsg(16283, content, false);
    }

    #endregion

    #region 网络消息处理

    /// <summary>
    /// 收到这个消息说明返回了装备强化窗口。
    /// </summary>
    /// <param name="msg"></param>
    private void netNotifyEquipData(ByteArray msg)
    {
        // Values are stored under string keys in read order: position, level, attribute text,
        // gold, point, probability and stone.
        Dictionary<object, object> content = new Dictionary<object, object>();
        content.Add("position", msg.readInt());
        content.Add("level", msg.readInt());
        content.Add("arrtib", readString(msg));
        content.Add("gold", msg.readInt());
        content.Add("point", msg.readInt());
        content.Add("prob", msg.readInt());
        // The probability is capped at 100, so a server value of 130 reaches listeners as 100. The
        // cast works because the value was boxed as an int.
        if ((int)content["prob"] > 100)
            content["prob"] = 100;
        content.Add("stone", msg.readInt());
        dispatchMsg(13506, content, false);
    }

    /// <summary>
    /// 收到修改背包数量纪录
    /// </summary>
    /// <param name="msg"></param>
    private void netNotifyEmailChangePack(ByteArray msg)
    {
        // Maps item type id to count for each of size pairs. A size of zero or less gives an empty
        // map, and a repeated type id makes Dictionary.Add throw.
        Dictionary<int, int> content = new Dictionary<int, int>();
        int size = msg.readInt();
        for (int i = 0; i < size; i++)
        {
            int type_id = msg.readInt();
            int num = msg.readInt();
            content.Add(type_id, num);
        }
        dispatchMsg(13498, content, false);
    } 

    private void netNotifyEquipWindow(ByteArray msg)
    {
        // Builds this character's strengthen-window data for one equipment position and replaces
        // any earlier entry for that position in mEquipWindow, then fires 13505.
        InterEquipWindow window = new InterEquipWindow();
        window.mPosition = msg.readInt();
        window.mLuck = msg.readInt();
        window.mLevel = msg.readInt();

        // Read as min/max pairs for AC, MAC, DC, MC and SC, followed by single HP and MP values.
        // The target-window message below uses the same layout.
        window.mAddAC = msg.readInt();
        window.mAddACMax = msg.readInt();
        window.mAddMAC = msg.readInt();
        window.mAddMACMax = msg.readInt();

        window.mAddDC = msg.readInt();
        window.mAddDCMax = msg.readInt();
        window.mAddMC = msg.readInt();
        window.mAddMCMax = msg.readInt();
        window.mAddSC = msg.readInt();
        window.mAddSCMax = msg.readInt();
        window.mAddHp = msg.readInt();
        window.mAddMp = msg.readInt();

        lock (mEquipWindow)
        {
            mEquipWindow[window.mPosition] = window;
        }
        dispatchMsg(13505, null, false);
    }

    /// <summary>
    /// Same window layout as the handler above, for another player's equipment. Results go into a
    /// nested map from player id to position to window. This handler takes no lock and fires no
    /// message.
    /// </summary>
    private void netNotifyTargetEquipWindow(ByteArray msg)
    {
        InterEquipWindow window = new InterEquipWindow();
        window.mPosition = msg.readInt();
        window.mLuck = msg.readInt();
        window.mLevel = msg.readInt();

        window.mAddAC = msg.readInt();
        window.mAddACMax = msg.readInt();
        window.mAddMAC = msg.readInt();
        window.mAddMACMax = msg.readInt();

        window.mAddDC = msg.readInt();
        window.mAddDCMax = msg.readInt();
        window.mAddMC = msg.readInt();
        window.mAddMCMax = msg.readInt();
        window.mAddSC = msg.readInt();
        window.mAddSCMax = msg.readInt();
        window.mAddHp = msg.readInt();
        window.mAddMp = msg.readInt();

        // The owner id comes after all window fields, so it is the last int in the message.
        int id = msg.readInt();
        if (mTargetEquipWindow.ContainsKey(id))
        {
            mTargetEquipWindow[id][window.mPosition] = window;
        }
        else
        {
            // The first window seen for a player id creates that player's inner position map.
            Dictionary<int, InterEquipWindow> glist = new Dictionary<int, InterEquipWindow>();
            glist[window.mPosition] = window;
            mTargetEquipWindow[id] = glist;
        }
    }

    /// <summary>
    /// 收到VIP等级更新消息
    /// </summary>
    /// <param name="msg"></param>
    private void netNotifyVipChange(ByteArray msg)
    {
        Dictionary<object, object> content = new Dictionary<object, object>();

        // The new VIP level is stored on the character before dispatch, so listeners that read
        // mMainCharacter.mVip see the updated value.
        mMainCharacter.mVip = msg.readInt();
        content.Add("level", mMainCharacter.mVip);
        dispatchMsg(13489, content, false);
    }

    /// <summary>
    /// Parses one item definition, caches it in mItemDesp2 by type id, registers it with ItemUser
    /// and broadcasts 16151 with the type id. Only the first definition received for a type id is
    /// kept.
    /// </summary>
    private void netNotifyItemDesp(ByteArray mMsg)
    {
        InterItemDef itemDesp = new InterItemDef();

        itemDesp.mName = readString(mMsg);
        itemDesp.mDesp = readString(mMsg);
        itemDesp.mTypeID = mMsg.readInt();
        itemDesp.mIconID = mMsg.readInt();
        itemDesp.mPrice = mMsg.readInt();
        itemDesp.mTeXiao = mMsg.readInt();
        itemDesp.mDurationMax = mMsg.readInt();
        itemDesp.mNeedType = mMsg.readInt();
        itemDesp.mNeedParam = mMsg.readInt();
		itemDesp.mNeedParam2 = mMsg.readInt();
        itemDesp.mColor = mMsg.readInt();
        itemDesp.mResourceID = mMsg.readInt();
        itemDesp.mInnerID = mMsg.readInt();

        itemDesp.mAC = mMsg.readInt();
        itemDesp.mACMax = mMsg.readInt();
        itemDesp.mMAC = mMsg.readInt();
        itemDesp.mMACMax = mMsg.readInt();
        itemDesp.mDC = mMsg.readInt();
        itemDesp.mDCMax = mMsg.readInt();
        itemDesp.mMC = mMsg.readInt();
        itemDesp.mMCMax = mMsg.readInt();
        itemDesp.mSC = mMsg.readInt();
        itemDesp.mSCMax = mMsg.readInt();

        itemDesp.mLuck = mMsg.readInt();
        itemDesp.mCurse = mMsg.readInt();
        itemDesp.mAccuracy = mMsg.readInt();
        itemDesp.mDodge = mMsg.readInt();
        itemDesp.mAntiMagic = mMsg.readInt();
        itemDesp.mAntiPoison = mMsg.readInt();
        itemDesp.mHpRecover = mMsg.readInt();
        itemDesp.mMpRecover = mMsg.readInt();

        itemDesp.SubType = mMsg.readInt();
        itemDesp.mXixueProb = mMsg.readInt();
        itemDesp.mXixuePres = mMsg.readInt();
        itemDesp.mFantanProb = mMsg.readInt();
        itemDesp.mFantanPres = mMsg.readInt();

        itemDesp.mMaxHp = mMsg.readInt();
        itemDesp.mMaxMp = mMsg.readInt();
        itemDesp.mMaxHpPres = mMsg.readInt();
        itemDesp.mMaxMpPres = mMsg.readInt();

        itemDesp.mOverLay = mMsg.readInt();
        itemDesp.mComatEffectiveness = mMsg.readInt();
        itemDesp.mQuality = mMsg.readInt();
        itemDesp.mHoldType = mMsg.readInt();
        itemDesp.mDoAction = mMsg.readInt();
        itemDesp.mCritRate = mMsg.readInt();
        itemDesp.mCanFusion = mMsg.readInt();

        itemDesp.mDecomposeGet = readString(mMsg);
        itemDesp.mDecomposeGetNum = readString(mMsg);
        itemDesp.mCanPray = mMsg.readInt();

        itemDesp.mAddCon = mMsg.readInt();
        itemDesp.mCostCon = mMsg.readInt();

        itemDesp.mItemType = mMsg.readInt();
        itemDesp.mRecycle = readString(mMsg);
        itemDesp.mCritValue = mMsg.readInt();		// 暴击倍数
        itemDesp.mDeCrit = mMsg.readInt();			// 降低暴击
        itemDesp.mNeiGong = mMsg.readInt();

		// 装备强化
		itemDesp.mMaxRefineLevel = mMsg.readInt();		// <CanReformTimesMax>
		itemDesp.mNextStrongHp = mMsg.readInt();		// <MinHp>   
		itemDesp.mNextStrongMp = mMsg.readInt();		// <MinMp>
		itemDesp.mNextStrongAc = mMsg.readInt();		// <MinAc>
		itemDesp.mNextStrongAcMax = mMsg.readInt();		// <MaxAc>
		itemDesp.mNextStrongMac = mMsg.readInt();		// <MinMac>   
		itemDesp.mNextStrongMacMax = mMsg.readInt();	// <MaxMac>
		itemDesp.mNextStrongDc = mMsg.readInt();		// <MinDc>
		itemDesp.mNextStrongDcMax = mMsg.readInt();		// <MaxDc>
		itemDesp.mNextStrongMc = mMsg.readInt();      	// <MinMc>   
		itemDesp.mNextStrongMcMax = mMsg.readInt();     // <MaxMc>
		itemDesp.mNextStrongSc = mMsg.readInt();        // <MinSc>
		itemDesp.mNextStrongScMax = mMsg.readInt();     // <MaxSc>
		itemDesp.mNextRefineHp = mMsg.readInt();		// 每次精炼附加属性
		itemDesp.mNextRefineMp = mMsg.readInt();
		itemDesp.mNextRefineAc = mMsg.readInt();
		itemDesp.mNextRefineAcMax = mMsg.readInt();
		itemDesp.mNextRefineMac = mMsg.readInt();
		itemDesp.mNextRefineMacMax = mMsg.readInt();
		itemDesp.mNextRefineDc = mMsg.readInt();
		itemDesp.mNextRefineDcMax = mMsg.readInt();
		itemDesp.mNextRefineMc = mMsg.readInt();      	// <MinMc>   
		itemDesp.mNextRefineMcMax = mMsg.readInt();     // <MaxMc>
		itemDesp.mNextRefineSc = mMsg.readInt();        // <MinSc>
		itemDesp.mNextRefineScMax = mMsg.readInt();     // <MaxSc>
        itemDesp.SJshow_type = mMsg.readInt();        // 声纳类型
		//end

		itemDesp.HPChange = itemDesp.mAC;
		itemDesp.MPChange = itemDesp.mMAC;

		itemDesp.ZipType = itemDesp.mAC;
        itemDesp.ZipNumber = itemDesp.mDurationMax;

        // Splits a tagged description. Text between [T] and [/T] moves to mDesp2 and text after
        // [/T] stays in mDesp; text before [T] is dropped. Example: "ab[T]Title[/T]body" gives
        // begin 2 and end 10, so mDesp2 = Substring(5, 5) = "Title" and mDesp = Substring(14, 4) =
        // "body".
        if (itemDesp.mDesp.Contains("[T]"))
        {
            int begin = itemDesp.mDesp.IndexOf("[T]");
            int end = itemDesp.mDesp.IndexOf("[/T]");

            itemDesp.mDesp2 = itemDesp.mDesp.Substring(begin + 3, end - begin - 3);
            itemDesp.mDesp = itemDesp.mDesp.Substring(end + 4, itemDesp.mDesp.Length - end - 4);

        }
        lock (mItemDesp2)
        {
            // A type id already cached returns here, so the first definition wins. Neither
            // ItemUser.Learn nor the 16151 broadcast runs for a repeat.
            if (mItemDesp2.ContainsKey(itemDesp.mTypeID))
            {
                return;
            }
            mItemDesp2[itemDesp.mTypeID] = itemDesp;
        }
        // Runs outside the lock, and only for a definition that was just cached.
        ItemUser.Learn(itemDesp);

        // Sent through MsgDispatch.SendMsg rather than dispatchMsg, with the bare type id as the
        // payload.
        MsgDispatch.SendMsg(16151, itemDesp.mTypeID, false);

    }

    /// <summary>
    /// 行会商店初始化
    /// </summary>
    /// <param name="mMsg"></param>
    public void netNotifyGuildShop(ByteArray mMsg)
    {
        // Reads a batch of guild-shop goods. Listeners get a map holding only this message's
        // goods, while mGuildGoods merges them by position and keeps goods from earlier messages
        // that this one does not mention.
        Dictionary<object, InterGoods> list = new Dictionary<object, InterGoods>();

        int currentPage = mMsg.readInt();   //当前页等级
        int nPageNum = 0;
        // The second int gives the number of goods records that follow. The first int is the page
        // level.
        nPageNum = mMsg.readInt();	//页数


        //读取商店数据
        for (int goodNum = 0; goodNum < nPageNum; goodNum++)
        {
            InterGoods equip = new InterGoods();
            equip.pos = mMsg.readInt();
            equip.type_id = mMsg.readInt();
            equip.price = mMsg.readInt();
            equip.price_type = mMsg.readInt();
            equip.limit_type = mMsg.readInt();
            equip.limit_param = mMsg.readInt();
            equip.need_param = mMsg.readInt();

            // Positions must be unique within one message, because Dictionary.Add throws on a
            // repeated key.
            list.Add(equip.pos, equip);

            // Insert-or-replace keyed by position: the latest message always wins for a given
            // slot.
            if (mMainCharacter.mGuildGoods.ContainsKey(equip.pos))
            {
                mMainCharacter.mGuildGoods[equip.pos] = equip;
            }
            else
            {
                mMainCharacter.mGuildGoods.Add(equip.pos, equip);
            }
        }

        dispatchMsg(16338, list, false);
    }

    /// <summary>
    /// 行会商店购物信息更新增减物品
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifyGuildShop_Update(ByteArray mMsg)
    {
        // Five ints, forwarded unchanged under 16340: the buying player's object id, page level,
        // index, item id and count.
        int nOid = mMsg.readInt();  //购物玩家对象ID
        int nPage = mMsg.readInt(); //页等级
        int nIndex = mMsg.readInt();	//序号
        int nItemId = mMsg.readInt();   //物品ID
        int nNum = mMsg.readInt();  //购物减物品类型

        Dictionary<string, int> content = new Dictionary<string, int>();
        content.Add("playerid", nOid);
        content.Add("page", nPage);
        content.Add("index", nIndex);
        content.Add("itemid", nItemId);
        content.Add("num", nNum);
        dispatchMsg(16340, content, false);
    }

    /// <summary>
    /// 行会事件日志
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifyGuildRecord(ByteArray mMsg)
    {
        // Reads num log records, each as type, time, two names and one parameter, and dispatches
        // them as a list in wire order. A count of zero or less gives an empty list.
        List<stResGuildEventLog> list = new List<stResGuildEventLog>();
        int num = mMsg.readInt();
        for (int i = 0; i < num; i++)
        {
            stResGuildEventLog log = new stResGuildEventLog();
            log.nType = mMsg.readInt();
            log.nTime = mMsg.readInt();
            log.szName1 = readString(mMsg);
            log.szName2 = readString(mMsg);
            log.nParam1 = mMsg.readInt();

            list.Add(log);
        }
        dispatchMsg(14260, list, false);
    }

    /// <summary>
    /// 强化信息
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifyStrengthenParam(ByteArray mMsg)
    {
        // Reads strengthen tables per job. Each job has a count followed by (type, value) pairs,
        // which are sorted into one of three job tables by nJob / 100.
        int nJobNum = mMsg.readInt();
        for (int i = 0; i < nJobNum; i++)
        {
            int nJob = mMsg.readInt();
            int nStrengthenNum = mMsg.readInt();
            // Overwritten once per job, so after the loop it holds the pair count of the last job
            // in the message.
            StrengthenNum = nStrengthenNum;
            for (int j = 0; j < nStrengthenNum; j++)
            {
                int StrengthenType = mMsg.readInt();
                int StrengthenUlity = mMsg.readInt();
                // Integer division picks the table. Example: job 205 gives 2, so
                // MasterStrengthen[205] is used; job 99 gives 0 and job 412 gives 4, and their
                // pairs are read but not stored.
                switch (nJob / 100)
                {
                    case 1:
                        if (SoldiersStrengthen.ContainsKey(nJob))
                        {
                            // An existing entry for a strengthen type is overwritten. Types not
                            // present in this message keep their earlier values.
                            SoldiersStrengthen[nJob][StrengthenType] = StrengthenUlity;
                        }
                        else
                        {
                            Dictionary<int, int> tempSoldiersStrengthen = new Dictionary<int, int>();
                            tempSoldiersStrengthen[StrengthenType] = StrengthenUlity;
                            SoldiersStrengthen[nJob] = tempSoldiersStrengthen;
                        }
                       
                        break;

                    case 2:
                        if (MasterStrengthen.ContainsKey(nJob))
                        {
                            MasterStrengthen[nJob][StrengthenType] = StrengthenUlity;
                        }
                        else
                        {
                            Dictionary<int, int> tempMasterStrengthen = new Dictionary<int, int>();
                            tempMasterStrengthen[StrengthenType] = StrengthenUlity;
                            MasterStrengthen[nJob] = tempMasterStrengthen;
                        }       
                        break;
                    case 3:
                        if (PriestsStrengthen.ContainsKey(nJob))
                        {
                            PriestsStrengthen[nJob][StrengthenType] = StrengthenUlity;
                        }
                        else
                        {
                            Dictionary<int, int> tempPriestsStrengthen = new Dictionary<int, int>();
                            tempPriestsStrengthen[StrengthenType] = StrengthenUlity;
                            PriestsStrengthen[nJob] = tempPriestsStrengthen;
                        }
                        break;
                }
            }
        }
    }


    /// <summary>
    /// 快速强化
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifyFastStrengthen(ByteArray mMsg)
    {
        // Nine ints from a quick-strengthen result, forwarded in read order. The position key is
        // spelled "positon", and listeners must use that spelling.
        int positon = mMsg.readInt();
        int toLevel = mMsg.readInt();
        int upgradeStatus = mMsg.readInt();
        int useGold = mMsg.readInt();
        int useVcoin = mMsg.readInt();
        int useProtectionNum = mMsg.readInt();
        int autoBuyProtectionCnt = mMsg.readInt();
        int useStones = mMsg.readInt();
        int operateCnt = mMsg.readInt();

        Dictionary<string, int> content = new Dictionary<string, int>();
        content.Add("positon", positon);
        content.Add("toLevel", toLevel);
        content.Add("upgradeStatus", upgradeStatus);
        content.Add("useGold", useGold);
        content.Add("useVcoin", useVcoin);
        content.Add("useProtectionNum", useProtectionNum);
        content.Add("autoBuyProtectionCnt", autoBuyProtectionCnt);
        content.Add("useStones", useStones);
        content.Add("operateCnt", operateCnt);
        dispatchMsg(16343, content, false);
    }

    /// <summary>
    /// 通知开放新功能
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifyNewFunction(ByteArray mMsg)
    {
        // Reads a flag and three strings (icon, message, detail) and forwards them under 16345.
        int flag = mMsg.readInt();
        string Icon = readString(mMsg);
        string msg = readString(mMsg);
        string msgDetail = readString(mMsg);

        Dictionary<string, object> content = new Dictionary<string, object>();
        content.Add("flag", flag);
        content.Add("Icon", Icon);
        content.Add("msg", msg);
        content.Add("msgDetail", msgDetail);
        dispatchMsg(16345, content, false);    
    }
    
    /// <summary>
    ///  监听活动
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifyActivityLevel(ByteArray mMsg)
    {
        // The type arrives as a string, followed by the added points, total points and added
        // count.
        string addtype = readString(mMsg);
        int addpoint = mMsg.readInt();
        int allpoint = mMsg.readInt();
        int addCnt = mMsg.readInt();

        // 构造存储的字典
        Dictionary<string, object> content = new Dictionary<string, object>();
        content.Add("addtype", addtype);
        content.Add("addpoint", addpoint);
        content.Add("allpoint", allpoint);
        content.Add("addCnt", addCnt);
        dispatchMsg(16352, content, false);
    }  
    /// <summary>
    /// 通知查看秘籍信息
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifySecretParam(ByteArray mMsg)
    {
        // The payload holds "secret_name" plus one entry per slot, keyed "0", "1" and so on, each
        // a map of pos, iItemID, iDisable and num. Example: secretSize 2 gives the keys
        // "secret_name", "0" and "1".
        Dictionary<string, object> content = new Dictionary<string, object>();
        string secretName = readString(mMsg);
        int secretSize = mMsg.readInt();
        content.Add("secret_name", secretName);
        for (int i = 0; i < secretSize; i++)
        {
            int pos = mMsg.readInt();
            int iItemID = mMsg.readInt();
            int iDisable = mMsg.readInt();
            int num = mMsg.readInt();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("pos", pos);
            data.Add("iItemID", iItemID);
            data.Add("iDisable", iDisable);
            data.Add("num", num);
            content.Add(i.ToString(), data);
        }
        dispatchMsg(16353, content, false);
    }

    /// <summary>
    /// 通知秘籍结果
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifySecretResult(ByteArray mMsg)
    {
        // Three header fields (send type, name, found count) come before the result count. Results
        // are stored under the numbered keys "0", "1" and so on next to the header keys.
        Dictionary<string, object> content = new Dictionary<string, object>();
        int nSendType = mMsg.readInt();
        string name = readString(mMsg);
        int treasure_find_num = mMsg.readInt();
        content.Add("send_type", nSendType);
        content.Add("name", name);
        content.Add("treasure_find_num", treasure_find_num);

        int retNum = mMsg.readInt();
        for (int i = 0; i < retNum; i++)
        {
            int type_id = mMsg.readInt();
            string treasure_name = readString(mMsg);
            int pos = mMsg.readInt();
            int num = mMsg.readInt();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("type_id", type_id);
            data.Add("treasure_name", treasure_name);
            data.Add("pos", pos);
            data.Add("num", num);
            content.Add(i.ToString(), data);
        }
        dispatchMsg(16354, content, false);
    }
    /// <summary>
    /// 通知秘籍解密类型
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifySecretType(ByteArray mMsg)
    {
        // The type int itself is the payload, not wrapped in a dictionary.
        int type = mMsg.readInt();
        dispatchMsg(16355, type, false);
    }

    /// <summary>
    /// 通知行会等级和捐献点，成员数
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifyGuildLevel(ByteArray mMsg)
    {
        // The guild name is taken from the main character, not from the message. Only a guild
        // already in mGuildList is updated, and 16356 fires either way.
        string GuildName = mMainCharacter.mGuildName;
        int nLevel = mMsg.readInt();
        int nDonation = mMsg.readInt();
        int MemberMax = mMsg.readInt();

        if(mGuildList.ContainsKey(GuildName))
        {
            InterGuild iguild = mGuildList[GuildName];
            iguild.mDonation = nDonation;
            iguild.mLevel = nLevel;
			iguild.Member_Max = MemberMax;
            // Writing the entry back keeps the change whether InterGuild is a class or a value
            // type.
            mGuildList[GuildName] = iguild;            
        }
        dispatchMsg(16356, null, false);
    }

    /// <summary>
    /// 每日登陆
    /// </summary>
    /// <param name="mMsg"></param>
    private void cNotifyEveryDayWindowid(ByteArray mMsg)
    {
        // The window id itself is the payload.
        int windowid = mMsg.readInt();

        dispatchMsg(16357, windowid, false);
    }

    /// <summary>
    /// 首次进入游戏
    /// </summary>
    private void netNotifyMainPlayerLocalPosition(ByteArray mMsg)
    {
        // Six ints in order: client x, y and direction, then server x, y and direction, forwarded
        // under lower-case keys.
        int cPos_x = mMsg.readInt();
        int cPos_y = mMsg.readInt();
        int cDir = mMsg.readInt();
        int sPos_x = mMsg.readInt();
        int sPos_y = mMsg.readInt();
        int sDir = mMsg.readInt();
        Dictionary<string, int> content = new Dictionary<string, int>();
        content.Add("cpos_x", cPos_x);
        content.Add("cpos_y", cPos_y);
        content.Add("cdir", cDir);
        content.Add("spos_x", sPos_x);
        content.Add("spos_y", sPos_y);
        content.Add("sdir", sDir);
        dispatchMsg(16359, content, false);
    }

    /// <summary>
    /// 新邮件
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifyNewMail(ByteArray mMsg)
    {
        // The mail id is exposed under the key "index", which matches the key the other mail
        // messages use.
        Dictionary<string, object> content = new Dictionary<string, object>();
        int id = mMsg.readInt();
        string strTitle = readString(mMsg);
        int content_type = mMsg.readInt();
        content.Add("index", id);
        content.Add("strTitle", strTitle);
        content.Add("content_type", content_type);
 
        dispatchMsg(16361, content, false);
    }

    /// <summary>
    /// 删除邮件
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifyDeleteMessages(ByteArray mMsg)
    {
        Dictionary<string, object> content = new Dictionary<string, object>();
        List<int> list = new List<int>();
        // The raw size is stored next to the list. A size of zero or less gives an empty list, but
        // the size is still reported as sent.
        int size = mMsg.readInt();
        for (int i = 0; i < size; i++)
        {
            int index = mMsg.readInt();
            list.Add(index);
        }
        content.Add("size", size);
        content.Add("index", list);
        dispatchMsg(16362, content, false);
    }


    /// <summary>
    /// 邮箱列表信息
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifyMail(ByteArray mMsg)
    {
        // One map per mail, kept in wire order. The sender string sits between content_type and
        // leftDay in each record.
        List<Dictionary<string, object>> content = new List<Dictionary<string, object>>();
        int num = mMsg.readInt();      
        for (int i = 0; i < num; i++)
        {
            Dictionary<string, object> mail = new Dictionary<string, object>();
            int index = mMsg.readInt();
            int istate = mMsg.readInt();
            int mailtime = mMsg.readInt();
            int content_type = mMsg.readInt();
            string strSender = readString(mMsg);
            int leftDay = mMsg.readInt();

            mail.Add("index", index);
            mail.Add("istate", istate);
            mail.Add("mailtime", mailtime);
            mail.Add("content_type", content_type);
            mail.Add("strSender", strSender);
            mail.Add("leftDay", leftDay);

            content.Add(mail);
        }

        dispatchMsg(16364, content, false);
    }

    /// <summary>
    /// 邮箱标题
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifyMailTitle(ByteArray mMsg)
    {
        // Index, state and title are forwarded under 16366.
        Dictionary<string, object> content = new Dictionary<string, object>();

        int index = mMsg.readInt();
        int istate = mMsg.readInt();
        string strTitle = readString(mMsg);

        content.Add("index", index);
        content.Add("istate", istate);
        content.Add("strTitle", strTitle);

        dispatchMsg(16366, content, false);
    }

    /// <summary>
    /// 邮件数据
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifyMailData(ByteArray mMsg)
    {
        // Wire order is content text, index, state, receive time, attachment count with (type_id,
        // count, flag) triples, and the sender last. The attachment count itself is not stored;
        // listeners use the length of "items".
        Dictionary<string, object> content = new Dictionary<string, object>();
        List<Dictionary<string, int>> item_info = new List<Dictionary<string, int>>();

        string strContent = readString(mMsg);
        int index = mMsg.readInt();
        int istate = mMsg.readInt();
        int recivetime = mMsg.readInt();

        int num = mMsg.readInt();
        for (int i = 0; i < num; i++)
        {
            Dictionary<string, int> child = new Dictionary<string, int>();
            int type_id = mMsg.readInt();
            int nCnt = mMsg.readInt();
            int flag = mMsg.readInt();

            child.Add("type_id", type_id);
            // The count read as nCnt is stored under the key "num".
            child.Add("num", nCnt);
            child.Add("flag", flag);

            item_info.Add(child);
        }
        string strSender = readString(mMsg);

        content.Add("strContent", strContent);
        content.Add("index", index);
        content.Add("istate", istate);
        content.Add("recivetime", recivetime);
        content.Add("items", item_info);
        content.Add("strSender", strSender);

        dispatchMsg(16368, content, false);
    }
    /// <summary>
    /// 提取附件
    /// </summary>
    /// <param name="mMsg"></param>
    private void netNotifyMailItem(ByteArray mMsg)
    {
        // Reports an attachment pickup as index, open state and new-mail state under 16370.
        Dictionary<string, int> content = new Dictionary<string, int>();

        int index = mMsg.readInt();
        int openstate = mMsg.readInt();
        int mailnewstate = mMsg.readInt();

        content.Add("index", index);
        content.Add("openstate", openstate);
        content.Add("mailnewstate", mailnewstate);

        dispatchMsg(16370, content, false);
    }

    #endregion
}
