/*
 * Decodes server notifications about mounts and about item enhancement, writes the results into
 * shared client state, and then usually announces the change through dispatchMsg with a numeric
 * message id. Each handler reads its ByteArray fields in one fixed sequence, so a field's meaning
 * comes only from its position in the stream. Mount definitions are collected in mMountDesp, and
 * netNotifyMountChange later reads that table to find a resource id for the player's map ghost.
 * The player's own data sits on mMainCharacter. Inspected characters live in mMap.mMiniGhosts,
 * keyed by uint id, and map actors live in mMap.mGhosts, keyed by the id's decimal string. Reads
 * and writes of mMountDesp, the ghost tables and the item tables mostly happen inside a lock on
 * that same collection object.
 */
using UnityEngine;
using InterMsg;

using System.Collections.Generic;


public partial class InterClient : MonoBehaviour
{
    /// <summary>
    /// Builds one mount definition from 28 ints followed by the name and description strings, read
    /// in exactly this order. Adding, dropping or reordering a read shifts every later field,
    /// because the stream carries no field tags.
    /// </summary>
    private void netNotifyMountDesp(ByteArray mMsg)
    {
        // The definition is fully built before the lock is taken. The lock therefore covers only
        // the table update, and a reader of mMountDesp never sees a half-filled entry.
        InterMountDef mark = new InterMountDef();
        mark.mType_id = mMsg.readInt();
        mark.mResource_id = mMsg.readInt();
        mark.mCoin_id = mMsg.readInt();
        mark.mAdd_hp = mMsg.readInt();
        mark.mAdd_mp = mMsg.readInt();

        mark.mAdd_ac = mMsg.readInt();
        mark.mAdd_acmax = mMsg.readInt();
        mark.mAdd_mac = mMsg.readInt();
        mark.mAdd_macmax = mMsg.readInt();
        mark.mAdd_dc = mMsg.readInt();
        mark.mAdd_dcmax = mMsg.readInt();
        mark.mAdd_mc = mMsg.readInt();
        mark.mAdd_mcmax = mMsg.readInt();
        mark.mAdd_sc = mMsg.readInt();
        mark.mAdd_sc_max = mMsg.readInt();
        mark.mAdd_luck = mMsg.readInt();
        mark.mAdd_crit_rate = mMsg.readInt();
        mark.mAdd_accuracy = mMsg.readInt();
        mark.mAdd_dodge = mMsg.readInt();
        mark.mAdd_xuxue_prob = mMsg.readInt();
        mark.mAdd_xuxue_pre = mMsg.readInt();
        mark.mAdd_hp_pres = mMsg.readInt();
        mark.mAdd_mp_pres = mMsg.readInt();
        mark.mAdd_ac_pres = mMsg.readInt();
        mark.mAdd_mac_pres = mMsg.readInt();
        mark.mAdd_crit_rate_pres = mMsg.readInt();
        mark.mAdd_Speed = mMsg.readInt();
        mark.mAdd_comat_effectiveness = mMsg.readInt();

        mark.mName = readString(mMsg);
        mark.mDesp = readString(mMsg);
        // Upserts by mType_id, so the latest notification wins. For example, a second definition
        // for type 7 replaces the first instead of failing as a bare Add would.
        lock (mMountDesp)
        {
            if (mMountDesp.ContainsKey(mark.mType_id))
            {
                mMountDesp[mark.mType_id] = mark;
            }
            else
            {
                mMountDesp.Add(mark.mType_id, mark);
            }
        }
	}
	//通知坐骑(幻化)信息改变
    private void netNotifyMountChange(ByteArray mMsg)
    {
        // flag picks the operation. 0 removes the entry for mMountDefID, 1 inserts or replaces it,
        // and any other value leaves mMountDic unchanged but still runs the ghost update and the
        // final dispatch.
        int flag = mMsg.readInt();
        // All four mount fields are read even for a removal, which keeps the stream aligned.
        InterMount mMount = new InterMount();
        mMount.mMountDefID = mMsg.readInt();
        mMount.mMountFlag = mMsg.readInt();
        mMount.mCreateTime = mMsg.readInt();
        mMount.mExpireTime = mMsg.readInt();
        switch (flag)
        {
            case 0: mMainCharacter.mMountDic.Remove(mMount.mMountDefID); break; //删除物品
            case 1:
                {
                    if (mMainCharacter.mMountDic.ContainsKey(mMount.mMountDefID))
                    {
                        mMainCharacter.mMountDic[mMount.mMountDefID] = mMount;
                    }
                    else
                    {
                        mMainCharacter.mMountDic.Add(mMount.mMountDefID, mMount);
                    }
                } break;
        }

        // resId stays -1 for a removal, or when no definition for this mount has arrived yet. The
        // resId > 0 test below then skips the ghost update. The ghost update therefore relies on
        // netNotifyMountDesp having stored the definition earlier.
        int resId = -1;
        lock (mMountDesp)
        {
            if (flag != 0 && mMountDesp.ContainsKey(mMount.mMountDefID))
            {
                resId = mMountDesp[mMount.mMountDefID].mResource_id;
            }
        }
        // Acts only when the resource differs from mMainCharacter.mMount, which this method never
        // changes. The player's ghost is keyed by the decimal string of mID, so id 1234 is found
        // under "1234". The ghost gets the new resource, and then 16135 carries the id.
        if (resId > 0 && mMainCharacter.mMount != resId)
        {
            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(mMainCharacter.mID.ToString()))
                {
                    InterGhost g = mMap.mGhosts[mMainCharacter.mID.ToString()];
                    g.mMount = resId;
                    dispatchMsg(16135, mMainCharacter.mID);
                }
            }
        }
        // Sent after every mount notification, whatever the flag or the lookup outcome.
        dispatchMsg(16373);
    }
 
  /// <summary>
  /// Stores the activated mount value exactly as received, with no check against mMountDic, and
  /// then sends 16374.
  /// </summary>
  private void netNotifyActivatedMount(ByteArray mMsg)
    {
        mMainCharacter.mMountSystem.mActivatedMount = mMsg.readInt();
        dispatchMsg(16374);
    }
    /// <summary>
    /// Appends one record of 19 ints per message to mMountTrainAttributeInfoList. Two messages with
    /// the same job and level produce two entries. Nothing is dispatched.
    /// </summary>
    private void netNotifyMountTrainAttributeInfo(ByteArray mMsg)
    {
        MountTrainAttributeInfo attrInfo = new MountTrainAttributeInfo();
        attrInfo.mJob = mMsg.readInt();
        attrInfo.mLevel = mMsg.readInt();
        attrInfo.mHpMax = mMsg.readInt();
        attrInfo.mMpMax = mMsg.readInt();
        attrInfo.mACMax = mMsg.readInt();
        attrInfo.mAC = mMsg.readInt();
        attrInfo.mMACMax = mMsg.readInt();
        attrInfo.mMAC = mMsg.readInt();
        attrInfo.mDCMax = mMsg.readInt();
        attrInfo.mDC = mMsg.readInt();
        attrInfo.mMCMax = mMsg.readInt();
        attrInfo.mMC = mMsg.readInt();
        attrInfo.mSCMax = mMsg.readInt();
        attrInfo.mSC = mMsg.readInt();
        attrInfo.mAccuracy = mMsg.readInt();
        attrInfo.mDodge = mMsg.readInt();
        attrInfo.mCritRate = mMsg.readInt();
        attrInfo.mLuckyValue = mMsg.readInt();
        attrInfo.mPower = mMsg.readInt();

        mMainCharacter.mMountTrainAttributeInfoList.Add(attrInfo);
    }
    /// <summary>
    /// Sets which resource a map actor is riding. A nonzero resourceID is applied to the ghost, and
    /// a bare ghost is created if the id is unknown; the report then has flags 0. A resourceID of 0
    /// leaves the ghost untouched and reports flags 1. Both paths send 16376 with a dictionary
    /// holding "id" and "flags".
    /// </summary>
    private void netNotifyOperatorMount(ByteArray mMsg)
    {
        int id = mMsg.readInt();
        int resourceID = mMsg.readInt();
        Dictionary<string, int> dict = new Dictionary<string, int>();
        if (resourceID != 0)
        {
            lock (mMap.mGhosts)
            {
                if (mMap.mGhosts.ContainsKey(id.ToString()))
                {

                    InterGhost g = mMap.mGhosts[id.ToString()];
                    // 16135 goes out only on an actual change, so a repeated notice with the same
                    // resource stays silent.
                    if (g.mMount != resourceID)
                    {
                        g.mMount = resourceID;
                        dispatchMsg(16135, id);
                    }
                }
                else
                {
                    // The new ghost carries only mID and mMount, and no 16135 is sent for it.
                    InterGhost g = new InterGhost();
                    g.mID = (uint)id;
                    g.mMount = resourceID;
                    mMap.mGhosts.Add(g.mID.ToString(), g);
                    // The locks are taken in the order mGhosts, then mRemoveGhosts. Any other code
                    // that holds both should take them in the same order to avoid deadlock. The
                    // removal drops any entry for this id from mRemoveGhosts once the ghost has
                    // been added.
                    lock (mMap.mRemoveGhosts)
                    {
                        mMap.mRemoveGhosts.Remove(g.mID.ToString());
                    }
                }
            }
            dict.Add("id", id);
            dict.Add("flags", 0);
            dispatchMsg(16376, dict);
        }
        else
        {
            dict.Add("id", id);
            dict.Add("flags", 1);
            dispatchMsg(16376, dict);
        }

    }
    /// <summary>
    /// Records the mount shown for another character on its mMiniGhosts entry, keyed by the id cast
    /// to uint.
    /// </summary>
    private void netNotifyInfoMountChange(ByteArray mMsg)
    {
        int id = mMsg.readInt();
        InterMount mMount = new InterMount();
        mMount.mMountDefID = mMsg.readInt();
        mMount.mMountFlag = mMsg.readInt();
        mMount.mCreateTime = mMsg.readInt();
        mMount.mExpireTime = mMsg.readInt();
        lock (mMap.mMiniGhosts)
        {
            if (mMap.mMiniGhosts.ContainsKey((uint)id))
            {
                // The previous InterMount is captured before it is replaced, so that the old and
                // new definition ids can be compared.
                InterMount oldMount = mMap.mMiniGhosts[(uint)id].mInfoMounts;
                mMap.mMiniGhosts[(uint)id].mInfoMounts = mMount;

                // 16135 fires when there was no previous mount, or when the integer quotients by
                // 10000000 differ. For example, 12000005 and 12000007 both give 1, so switching
                // between them is silent. Going from 12000005 to 23000001 gives 1 versus 2, so it
                // dispatches.
                if (oldMount == null || oldMount.mMountDefID / 10000000 != mMount.mMountDefID / 10000000)
                {
                    dispatchMsg(16135, (uint)id);
                }


            }
            else
            {
                // An unknown id gets a new placeholder ghost that holds only this mount, and
                // nothing is dispatched.
                InterGhost g = new InterGhost();
                mMap.mMiniGhosts[(uint)id] = g;
                mMap.mMiniGhosts[(uint)id].mInfoMounts = mMount;
            }
        }
    }

    /// <summary>
    /// Updates the player's mount level and experience in place. It then passes that same
    /// MountSystem instance with 16379, so listeners receive the live object rather than a copy.
    /// </summary>
    private void netNotifyMountExpChange(ByteArray mMsg)
    {
        mMainCharacter.mMountSystem.mLevel = mMsg.readInt();
        mMainCharacter.mMountSystem.mNowExp = mMsg.readInt();
        mMainCharacter.mMountSystem.mNextExp = mMsg.readInt();
        dispatchMsg(16379, mMainCharacter.mMountSystem);
    }

    /// <summary>
    /// Replaces mMountShowInfo with a new object built from 22 ints in fixed order. The previous
    /// object is left as it was, and no message is sent.
    /// </summary>
    private void netNotifyMountSystemAttributeChange(ByteArray mMsg)
    {
        MountShowInfo info = new MountShowInfo();
        info.mHp = mMsg.readInt();
        info.mMp = mMsg.readInt();
        info.mACMax = mMsg.readInt();
        info.mAC = mMsg.readInt();
        info.mMACMax = mMsg.readInt();
        info.mMAC = mMsg.readInt();
        info.mDCMax = mMsg.readInt();
        info.mDC = mMsg.readInt();
        info.mMCMax = mMsg.readInt();
        info.mMC = mMsg.readInt();
        info.mSCMax = mMsg.readInt();
        info.mSC = mMsg.readInt();
        info.mAccuracy = mMsg.readInt();
        info.mDodge = mMsg.readInt();
        info.mCritRate = mMsg.readInt();
        info.mLuckyValue = mMsg.readInt();
        info.mHPPres = mMsg.readInt();
        info.mMPPres = mMsg.readInt();
        info.mACPres = mMsg.readInt();
        info.mMACPres = mMsg.readInt();
        info.mCritRatePres = mMsg.readInt();
        info.mPower = mMsg.readInt();
        mMainCharacter.mMountShowInfo = info;
    }

    /// <summary>
    /// Reads one page of shop goods: the page number, a count, and then count records. Each record
    /// holds five ints and a description string.
    /// </summary>
    private void netNotifyMountShopData(ByteArray mMsg)
    {
        MountShopInfo info = new MountShopInfo();
        info.mPage = mMsg.readInt();
        info.size = mMsg.readInt();
        // The loop runs exactly info.size times. A count of 0 leaves goodList empty, and a
        // negative count reads no records because the condition fails at once.
        for (int i = 0; i < info.size; ++i)
        {
            MountShopGood mGood = new MountShopGood();
            mGood.mPos = mMsg.readInt();
            mGood.mMountDefID = mMsg.readInt();
            mGood.mNeedType = mMsg.readInt();
            mGood.mParam1 = mMsg.readInt();
            mGood.mParam2 = mMsg.readInt();
            mGood.mDesp = readString(mMsg);
            info.goodList.Add(mGood);
        }
        // The page is stored under mPage, and the same MountShopInfo object is then dispatched
        // with 16347.
        mMainCharacter.mMountShopInfoDic.Add(info.mPage, info);
        dispatchMsg(16347,info);
    }

    /// <summary>
    /// Builds a standalone MountSystem from the stream and hands it to listeners with 16348. Unlike
    /// netNotifyMountExpChange, it writes nothing to mMainCharacter.mMountSystem.
    /// </summary>
    private void netNotifyInfoMountTLevelinfo(ByteArray mMsg)
    {
        int id = mMsg.readInt();
        MountSystem mMountSystem = new MountSystem();
        mMountSystem.mLevel = mMsg.readInt();
        mMountSystem.mNowExp = mMsg.readInt();
        mMountSystem.mNextExp = mMsg.readInt();
        dispatchMsg(16348, mMountSystem);
    }

    /// <summary>
    /// Renames a map actor that is already present in mGhosts and sends 16382 with its id. An id
    /// that is not on the map is ignored. The name string has still been consumed by then, so the
    /// stream stays aligned.
    /// </summary>
    private void netNotifyNPCNameChange(ByteArray mMsg)
    {
        int id = mMsg.readInt();
        string name = readString(mMsg);

        lock(mMap.mGhosts)
        {
            if (mMap.mGhosts.ContainsKey(id.ToString()))
            {
                mMap.mGhosts[id.ToString()].mName = name;
                dispatchMsg(16382, id);
            }
        }
       
    }

    /// <summary>
    /// Forwards a skill description without storing it. Listeners receive a Dictionary&lt;string,
    /// object&gt; with the keys iVersion, iSkillId, iLevel, strSkillDesp1 and strSkillDesp2, and
    /// the three ints are boxed.
    /// </summary>
    private void netNotifySkillDesp(ByteArray mMsg)
    {
        Dictionary<string, object> ret = new Dictionary<string, object>();
        ret.Add("iVersion", mMsg.readInt());
        ret.Add("iSkillId", mMsg.readInt());
        ret.Add("iLevel", mMsg.readInt());
        ret.Add("strSkillDesp1", readString(mMsg));
        ret.Add("strSkillDesp2", readString(mMsg));
        dispatchMsg(16386, ret);
    }

    /// <summary>
    /// Applies blessing values to one item. All 24 ints and the trailing 64-bit hash are read
    /// before any lookup, so the stream stays aligned whichever container is used in the end.
    /// </summary>
    private void netNotifyItemPrayChange(ByteArray msg)
    {
        int id = msg.readInt();
        int type = msg.readInt();
        int gridx = msg.readInt();
        int handle = msg.readInt();
        int prayLevel = msg.readInt();
        int curPrayCount1 = msg.readInt(); //祝福值
        int curPrayCount2 = msg.readInt(); //祝福值
        int curPrayCount3 = msg.readInt(); //祝福值
        int curPrayCount4 = msg.readInt(); //祝福值
        int curPrayCount5 = msg.readInt(); //祝福值
        int maxPrayCount = msg.readInt();
        int mPrayHp = msg.readInt();
        int mPrayAc = msg.readInt();
        int mPrayAcMax = msg.readInt();
        int mPrayMac = msg.readInt();
        int mPrayMacMax = msg.readInt();
        int mPrayReduceCrit = msg.readInt();
        int mPrayReduceCritPrec = msg.readInt();
        int mPrayDc = msg.readInt();
        int mPrayDcMax = msg.readInt();
        int mPrayMc = msg.readInt();
        int mPrayMcMax = msg.readInt();
        int mPraySc = msg.readInt();
        int mPrayScMax = msg.readInt();
        long mHashID64 = msg.readInt64();

        InterItem mItem = null;
        // An id of -1 means one of the player's own items, located through the system type in
        // type. Any other id names an inspected character in mMiniGhosts.
        if (id == -1)
        {
            // The guild bag and "other" cases both index mItemsTypeDic by the raw type number and
            // then by handle. The auction house is keyed by mHashID64 instead of handle. Unlisted
            // types fall back to mItems by handle.
            switch ((InterItemSysType)type)
            {
                case InterItemSysType.SysType_GuildBag:
                    {
                        lock (mMainCharacter.mItemsTypeDic)
                        {
                            if (mMainCharacter.mItemsTypeDic[type].ContainsKey(handle))
                            {
                                mItem = mMainCharacter.mItemsTypeDic[type][handle];
                            }
                        }
                    }
                    break;
                case InterItemSysType.SysType_AuctionHouse:
                    {
                        lock (mMainCharacter.mItemsTypeDic_AuctionHouse)
                        {
                            if (mMainCharacter.mItemsTypeDic_AuctionHouse.ContainsKey(mHashID64))
                            {
                                mItem = mMainCharacter.mItemsTypeDic_AuctionHouse[mHashID64];
                            }
                        }
                    }
                    break;
                case InterItemSysType.SysType_Other:
                    {
                        lock (mMainCharacter.mItemsTypeDic)
                        {
                            if (mMainCharacter.mItemsTypeDic[type].ContainsKey(handle))
                            {
                                mItem = mMainCharacter.mItemsTypeDic[type][handle];
                            }
                        }
                    }
                    break;
                case InterItemSysType.SysType_ThisTradeItem:
                    {  
                        // mThisTradeItems and mDesTradeItems have object keys, so the boxed int
                        // handle matches only keys stored as an int of equal value. A long key 5
                        // would not match int 5.
                        lock (mMainCharacter.mThisTradeItems)
                        {
                            if (mMainCharacter.mThisTradeItems.ContainsKey(handle))
                            {
                                mItem = (InterItem)mMainCharacter.mThisTradeItems[handle];
                            }
                        }
                    }
                    break;
                case InterItemSysType.SysType_DesTradeItem:
                    {
                        lock (mMainCharacter.mDesTradeItems)
                        {
                            if (mMainCharacter.mDesTradeItems.ContainsKey(handle))
                            {
                                mItem = (InterItem)mMainCharacter.mDesTradeItems[handle];
                            }
                        }
                    }
                    break;
                default:
                    {
                        lock (mMainCharacter.mItems)
                        {
                            mItem = (InterItem)mMainCharacter.mItems[handle];
                        }
                    }
                    break;
            }
        }

        else
        {
            // For an inspected character, the ghost and its item are both fetched under the single
            // mMiniGhosts lock, using handle. The hash is not used on this path.
            lock (mMap.mMiniGhosts)
            {
                InterGhost mGhost = mMap.mMiniGhosts[(uint)id];
                mItem = (InterItem)mGhost.mInfoItems[handle];
            }
        }

        // gridx must equal the item's mTypeID. If it doesn't, or no item was found, nothing is
        // written, so an item of another type that sits at that handle keeps its values. No
        // message is dispatched either way.
        if (mItem != null && mItem.mTypeID == gridx)
        {
            mItem.mPrayLevel = prayLevel;
            mItem.mCurPrayCount1 = curPrayCount1;
            mItem.mCurPrayCount2 = curPrayCount2;
            mItem.mCurPrayCount3 = curPrayCount3;
            mItem.mCurPrayCount4 = curPrayCount4;
            mItem.mCurPrayCount5 = curPrayCount5;
            mItem.mMaxPrayCount = maxPrayCount;
            mItem.mPrayHp = mPrayHp;
            mItem.mPrayAc = mPrayAc;
            mItem.mPrayAcMax = mPrayAcMax;
            mItem.mPrayMac = mPrayMac;
            mItem.mPrayMacMax = mPrayMacMax;
            mItem.mPrayReduceCrit = mPrayReduceCrit;
            mItem.mPrayReduceCritPrec = mPrayReduceCritPrec;
            mItem.mPrayDc = mPrayDc;
            mItem.mPrayDcMax = mPrayDcMax;
            mItem.mPrayMc = mPrayMc;
            mItem.mPrayMcMax = mPrayMcMax;
            mItem.mPraySc = mPraySc;
            mItem.mPrayScMax = mPrayScMax;
        }
    }

    //强化装备菜单变化
    private void netNotifyItemStrongChange(ByteArray mMsg)
    {
        int addType = mMsg.readInt();
        int itemType = mMsg.readInt();
        int id = mMsg.readInt();
        int upgradeCount = mMsg.readInt(); //强化次数
        int curUpgradCount = mMsg.readInt(); //已使用次数
        int maxUpgradeCount = mMsg.readInt(); //最大强化次数
        int strongHp = mMsg.readInt(); //强化属性
        int strongMp = mMsg.readInt(); //强化属性
        int strongAc = mMsg.readInt(); //强化属性
        int strongAcMax = mMsg.readInt(); //强化属性
        int strongMac = mMsg.readInt(); //强化属性
        int strongMacMax = mMsg.readInt(); //强化属性
        int strongDc = mMsg.readInt(); //强化属性
        int strongDcMax = mMsg.readInt(); //强化属性
        int strongMc = mMsg.readInt(); //强化属性
        int strongMcMax = mMsg.readInt(); //强化属性
        int strongSc = mMsg.readInt(); //强化属性
        int strongScMax = mMsg.readInt(); //强化属性

        int nestStrongHp = mMsg.readInt(); //下次强化属性
        int nestStrongMp = mMsg.readInt(); //下次强化属性
        int nestStrongAc = mMsg.readInt(); //下次强化属性
        int nestStrongAcMax = mMsg.readInt(); //下次强化属性
        int nestStrongMac = mMsg.readInt(); //下次强化属性
        int nestStrongMacMax = mMsg.readInt(); //下次强化属性
        int nestStrongDc = mMsg.readInt(); //下次强化属性
        int nestStrongDcMax = mMsg.readInt(); //下次强化属性
        int nestStrongMc = mMsg.readInt(); //下次强化属性
        int nestStrongMcMax = mMsg.readInt(); //下次强化属性
        int nestStrongSc = mMsg.readInt(); //下次强化属性
        int nestStrongScMax = mMsg.readInt(); //下次强化属性
        // The hash is read on every path, even when addType is not 2, so that the whole record is
        // consumed.
        long mHashID64 = mMsg.readInt64();

        InterItem mItem = null;

        if (addType == 2)
        {
            lock (mMainCharacter.mItemsTypeDic_AuctionHouse)
            {
                if (mMainCharacter.mItemsTypeDic_AuctionHouse.ContainsKey(mHashID64))
                {
                    mItem = mMainCharacter.mItemsTypeDic_AuctionHouse[mHashID64];
                }
            }
        }
        else if (addType == 1)
        {
            lock (mMainCharacter.mItemsTypeDic)
            {
                if (mMainCharacter.mItemsTypeDic[1].ContainsKey(id))
                {
                    mItem = mMainCharacter.mItemsTypeDic[1][id];
                }
            }
        }
        else if (addType == 3)
        {
            lock (mMainCharacter.mItemsTypeDic)
            {
                if (mMainCharacter.mItemsTypeDic[3].ContainsKey(id))
                {
                    mItem = mMainCharacter.mItemsTypeDic[3][id];
                }
            }
        }
        else
        {
            lock (mMainCharacter.mItems)
            {
                mItem = (InterItem)mMainCharacter.mItems[id];
            }
        }
        // Fields are written only when mTypeID equals itemType. The mNextStrong fields take the
        // nest values read from the second block.
        if (mItem != null && mItem.mTypeID == itemType)
        {
            mItem.mUpgradeCount = upgradeCount;
            mItem.mCurUpgradCount = curUpgradCount;
            mItem.mMaxUpgradeCount = maxUpgradeCount;
            mItem.mStrongHp = strongHp;
            mItem.mStrongMp = strongMp;
            mItem.mStrongAc = strongAc;
            mItem.mStrongAcMax = strongAcMax;
            mItem.mStrongMac = strongMac;
            mItem.mStrongMacMax = strongMacMax;
            mItem.mStrongDc = strongDc;
            mItem.mStrongDcMax = strongDcMax;
            mItem.mStrongMc = strongMc;
            mItem.mStrongMcMax = strongMcMax;
            mItem.mStrongSc = strongSc;
            mItem.mStrongScMax = strongScMax;
            mItem.mNextStrongHp = nestStrongHp;
            mItem.mNextStrongMp = nestStrongMp;
            mItem.mNextStrongAc = nestStrongAc;
            mItem.mNextStrongAcMax = nestStrongAcMax;
            mItem.mNextStrongMac = nestStrongMac;
            mItem.mNextStrongMacMax = nestStrongMacMax;
            mItem.mNextStrongDc = nestStrongDc;
            mItem.mNextStrongDcMax = nestStrongDcMax;
            mItem.mNextStrongMc = nestStrongMc;
            mItem.mNextStrongMcMax = nestStrongMcMax;
            mItem.mNextStrongSc = nestStrongSc;
            mItem.mNextStrongScMax = nestStrongScMax;
        }
        // Sent through AFEngine.MsgDispatch rather than dispatchMsg, and sent whether or not an
        // item was updated.
        AFEngine.MsgDispatch.SendMsg(32904);
    }

    //法器变化
    private void netNotifyItemTalismanChange(ByteArray mMsg)
    {
        int itemType = mMsg.readInt();
        int id = mMsg.readInt();
        // The wire order puts mc and mcm before sc and scm. The assignments below use a different
        // order, which is harmless, because only the reads have to follow the stream.
        int level = mMsg.readInt(); //等级
        int exp = mMsg.readInt(); //经验
        int hp = mMsg.readInt(); //生命
        int ac = mMsg.readInt(); //物防
        int acm = mMsg.readInt(); //物防
        int mac = mMsg.readInt(); //魔防
        int macm = mMsg.readInt(); //魔防
        int dc = mMsg.readInt(); //攻击
        int dcm = mMsg.readInt(); //攻击
        int mc = mMsg.readInt(); //魔法
        int mcm = mMsg.readInt(); //魔法
        int sc = mMsg.readInt(); //道术
        int scm = mMsg.readInt(); //道术

        lock (mMainCharacter.mItems)
        {
            InterItem item = (InterItem)mMainCharacter.mItems[id];
            if (item.mTypeID == itemType)
            {
                item.mTalisman_level = level;
                item.mTalisman_exp = exp;
                item.mTalisman_hp = hp;
                item.mTalisman_ac = ac;
                item.mTalisman_acm = acm;
                item.mTalisman_mac = mac;
                item.mTalisman_macm = macm;
                item.mTalisman_dc = dc;
                item.mTalisman_dcm = dcm;
                item.mTalisman_sc = sc;
                item.mTalisman_scm = scm;
                item.mTalisman_mc = mc;
                item.mTalisman_mcm = mcm;
            }
        }
    }

    /// <summary>
    /// Carries the same enhancement record as netNotifyItemStrongChange, but for an inspected
    /// character. The leading id selects the mMiniGhosts entry, and handle selects the item in its
    /// mInfoItems. There is no 64-bit hash and no dispatch.
    /// </summary>
    private void netNotifyInfoItemStrongChange(ByteArray mMsg)
    {
        int id = mMsg.readInt();
        int itemType = mMsg.readInt();
        int handle = mMsg.readInt();
        int upgradeCount = mMsg.readInt(); //强化次数
        int curUpgradCount = mMsg.readInt(); //已使用次数
        int maxUpgradeCount = mMsg.readInt(); //最大强化次数
        int strongHp = mMsg.readInt(); //强化属性
        int strongMp = mMsg.readInt(); //强化属性
        int strongAc = mMsg.readInt(); //强化属性
        int strongAcMax = mMsg.readInt(); //强化属性
        int strongMac = mMsg.readInt(); //强化属性
        int strongMacMax = mMsg.readInt(); //强化属性
        int strongDc = mMsg.readInt(); //强化属性
        int strongDcMax = mMsg.readInt(); //强化属性
        int strongMc = mMsg.readInt(); //强化属性
        int strongMcMax = mMsg.readInt(); //强化属性
        int strongSc = mMsg.readInt(); //强化属性
        int strongScMax = mMsg.readInt(); //强化属性

        int nestStrongHp = mMsg.readInt(); //下次强化属性
        int nestStrongMp = mMsg.readInt(); //下次强化属性
        int nestStrongAc = mMsg.readInt(); //下次强化属性
        int nestStrongAcMax = mMsg.readInt(); //下次强化属性
        int nestStrongMac = mMsg.readInt(); //下次强化属性
        int nestStrongMacMax = mMsg.readInt(); //下次强化属性
        int nestStrongDc = mMsg.readInt(); //下次强化属性
        int nestStrongDcMax = mMsg.readInt(); //下次强化属性
        int nestStrongMc = mMsg.readInt(); //下次强化属性
        int nestStrongMcMax = mMsg.readInt(); //下次强化属性
        int nestStrongSc = mMsg.readInt(); //下次强化属性
        int nestStrongScMax = mMsg.readInt(); //下次强化属性

        lock (mMap.mMiniGhosts)
        {
            InterGhost mGhost = mMap.mMiniGhosts[(uint)id];
            InterItem item = (InterItem)mGhost.mInfoItems[handle];
            // The item is updated only when its mTypeID matches itemType, and the whole update
            // happens while the mMiniGhosts lock is held.
            if (item.mTypeID == itemType)
            {
                item.mUpgradeCount = upgradeCount;
                item.mCurUpgradCount = curUpgradCount;
                item.mMaxUpgradeCount = maxUpgradeCount;
                item.mStrongHp = strongHp;
                item.mStrongMp = strongMp;
                item.mStrongAc = strongAc;
                item.mStrongAcMax = strongAcMax;
                item.mStrongMac = strongMac;
                item.mStrongMacMax = strongMacMax;
                item.mStrongDc = strongDc;
                item.mStrongDcMax = strongDcMax;
                item.mStrongMc = strongMc;
                item.mStrongMcMax = strongMcMax;
                item.mStrongSc = strongSc;
                item.mStrongScMax = strongScMax;
                item.mNextStrongHp = nestStrongHp;
                item.mNextStrongMp = nestStrongMp;
                item.mNextStrongAc = nestStrongAc;
                item.mNextStrongAcMax = nestStrongAcMax;
                item.mNextStrongMac = nestStrongMac;
                item.mNextStrongMacMax = nestStrongMacMax;
                item.mNextStrongDc = nestStrongDc;
                item.mNextStrongDcMax = nestStrongDcMax;
                item.mNextStrongMc = nestStrongMc;
                item.mNextStrongMcMax = nestStrongMcMax;
                item.mNextStrongSc = nestStrongSc;
                item.mNextStrongScMax = nestStrongScMax;
            }
        }
    }

    /// <summary>
    /// Applies refine bonuses to an inspected character's item, located by id in mMiniGhosts and by
    /// handle in mInfoItems.
    /// </summary>
    private void netNotifyInfoItemExtraChange(ByteArray mMsg)
    {
        int number = mMsg.readInt();
        int type = mMsg.readInt();
        int id = mMsg.readInt();
        int itemType = mMsg.readInt();
        int handle = mMsg.readInt();
        int spiritLevel = mMsg.readInt();//太清等级
        int maxSpiritLevel = mMsg.readInt(); //最大太清等级
        int refineHp = mMsg.readInt();
        int refineMp = mMsg.readInt();
        int refineAc = mMsg.readInt();
        int refineAcMax = mMsg.readInt();
        int refineMac = mMsg.readInt();
        int refineMacMax = mMsg.readInt();
        int refineDc = mMsg.readInt();
        int refineDcMax = mMsg.readInt();
        int refineMc = mMsg.readInt();
        int refineMcMax = mMsg.readInt();
        int refineSc = mMsg.readInt();
        int refineScMax = mMsg.readInt();

        int nextRefineHp = mMsg.readInt();
        int nextRefineMp = mMsg.readInt();
        int nextRefineAc = mMsg.readInt();
        int nextRefineAcMax = mMsg.readInt();
        int nextRefineMac = mMsg.readInt();
        int nextRefineMacMax = mMsg.readInt();
        int nextRefineDc = mMsg.readInt();
        int nextRefineDcMax = mMsg.readInt();
        int nextRefineMc = mMsg.readInt();
        int nextRefineMcMax = mMsg.readInt();
        int nextRefineSc = mMsg.readInt();
        int nextRefineScMax = mMsg.readInt();

        lock (mMap.mMiniGhosts)
        {
            InterGhost mGhost = mMap.mMiniGhosts[(uint)id];
            InterItem item = (InterItem)mGhost.mInfoItems[handle];
            // Spirit level and its maximum are written only when type is 1. The 24 refine and
            // next-refine values are written for any type once mTypeID matches itemType.
            if (item.mTypeID == itemType)
            {
                if (type == 1) { (item).mSpiritLevel = spiritLevel; (item).mMaxSpiritLevel = maxSpiritLevel; }
                (item).mRefineHp = refineHp;
                (item).mRefineMp = refineMp;
                (item).mRefineAc = refineAc;
                (item).mRefineAcMax = refineAcMax;
                (item).mRefineMac = refineMac;
                (item).mRefineMacMax = refineMacMax;
                (item).mRefineDc = refineDc;
                (item).mRefineDcMax = refineDcMax;
                (item).mRefineMc = refineMc;
                (item).mRefineMcMax = refineMcMax;
                (item).mRefineSc = refineSc;
                (item).mRefineScMax = refineScMax;
                (item).mNextRefineHp = nextRefineHp;
                (item).mNextRefineMp = nextRefineMp;
                (item).mNextRefineAc = nextRefineAc;
                (item).mNextRefineAcMax = nextRefineAcMax;
                (item).mNextRefineMac = nextRefineMac;
                (item).mNextRefineMacMax = nextRefineMacMax;
                (item).mNextRefineDc = nextRefineDc;
                (item).mNextRefineDcMax = nextRefineDcMax;
                (item).mNextRefineMc = nextRefineMc;
                (item).mNextRefineMcMax = nextRefineMcMax;
                (item).mNextRefineSc = nextRefineSc;
                (item).mNextRefineScMax = nextRefineScMax;
            }
        }
    }

    //交易锁定
    private void netNotifyTradeItemExtraChange(ByteArray mMsg)
    {
        int number = mMsg.readInt();
        int tradType = mMsg.readInt();
        int itemType = mMsg.readInt();
        int desBagID = mMsg.readInt();
        int spiritLevel = mMsg.readInt();//太清等级
        int maxSpiritLevel = mMsg.readInt(); //最大太清等级
        int refineHp = mMsg.readInt();
        int refineMp = mMsg.readInt();
        int refineAc = mMsg.readInt();
        int refineAcMax = mMsg.readInt();
        int refineMac = mMsg.readInt();
        int refineMacMax = mMsg.readInt();
        int refineDc = mMsg.readInt();
        int refineDcMax = mMsg.readInt();
        int refineMc = mMsg.readInt();
        int refineMcMax = mMsg.readInt();
        int refineSc = mMsg.readInt();
        int refineScMax = mMsg.readInt();

        int nextRefineHp = mMsg.readInt();
        int nextRefineMp = mMsg.readInt();
        int nextRefineAc = mMsg.readInt();
        int nextRefineAcMax = mMsg.readInt();
        int nextRefineMac = mMsg.readInt();
        int nextRefineMacMax = mMsg.readInt();
        int nextRefineDc = mMsg.readInt();
        int nextRefineDcMax = mMsg.readInt();
        int nextRefineMc = mMsg.readInt();
        int nextRefineMcMax = mMsg.readInt();
        int nextRefineSc = mMsg.readInt();
        int nextRefineScMax = mMsg.readInt();
        if (tradType == 100)
        {
            Dictionary<object, object> thisTradeItemsList = mMainCharacter.mThisTradeItems;
            // desBagID is boxed for the object-keyed lookup, so it matches only an int key of the
            // same value.
            if (thisTradeItemsList.ContainsKey(desBagID))
            {
                lock (mMainCharacter.mThisTradeItems)
                {
                    InterItem item = (InterItem)thisTradeItemsList[desBagID];
                    if (item.mTypeID == itemType)
                    {
                        // Here the spirit fields are gated on number == 1, whereas
                        // netNotifyInfoItemExtraChange gates them on type.
                        if (number == 1) { item.mSpiritLevel = spiritLevel; item.mMaxSpiritLevel = maxSpiritLevel; }
                        item.mRefineHp = refineHp;
                        item.mRefineMp = refineMp;
                        item.mRefineAc = refineAc;
                        item.mRefineAcMax = refineAcMax;
                        item.mRefineMac = refineMac;
                        item.mRefineMacMax = refineMacMax;
                        item.mRefineDc = refineDc;
                        item.mRefineDcMax = refineDcMax;
                        item.mRefineMc = refineMc;
                        item.mRefineMcMax = refineMcMax;
                        item.mRefineSc = refineSc;
                        item.mRefineScMax = refineScMax;
                        item.mNextRefineHp = nextRefineHp;
                        item.mNextRefineMp = nextRefineMp;
                        item.mNextRefineAc = nextRefineAc;
                        item.mNextRefineAcMax = nextRefineAcMax;
                        item.mNextRefineMac = nextRefineMac;
                        item.mNextRefineMacMax = nextRefineMacMax;
                        item.mNextRefineDc = nextRefineDc;
                        item.mNextRefineDcMax = nextRefineDcMax;
                        item.mNextRefineMc = nextRefineMc;
                        item.mNextRefineMcMax = nextRefineMcMax;
                        item.mNextRefineSc = nextRefineSc;
                        item.mNextRefineScMax = nextRefineScMax;
                    }
                }
            }
        }
        else if (tradType == 101)
        {
            Dictionary<object, object> desTradeItemsList = mMainCharacter.mDesTradeItems;
            // Mirrors the mThisTradeItems branch exactly, applied to the other party's items.
            if (desTradeItemsList.ContainsKey(desBagID))
            {
                lock (mMainCharacter.mDesTradeItems)
                {
                    InterItem item = (InterItem)desTradeItemsList[desBagID];
                    if (item.mTypeID == itemType)
                    {
                        if (number == 1) { item.mSpiritLevel = spiritLevel; item.mMaxSpiritLevel = maxSpiritLevel; }
                        item.mRefineHp = refineHp;
                        item.mRefineMp = refineMp;
                        item.mRefineAc = refineAc;
                        item.mRefineAcMax = refineAcMax;
                        item.mRefineMac = refineMac;
                        item.mRefineMacMax = refineMacMax;
                        item.mRefineDc = refineDc;
                        item.mRefineDcMax = refineDcMax;
                        item.mRefineMc = refineMc;
                        item.mRefineMcMax = refineMcMax;
                        item.mRefineSc = refineSc;
                        item.mRefineScMax = refineScMax;
                        item.mNextRefineHp = nextRefineHp;
                        item.mNextRefineMp = nextRefineMp;
                        item.mNextRefineAc = nextRefineAc;
                        item.mNextRefineAcMax = nextRefineAcMax;
                        item.mNextRefineMac = nextRefineMac;
                        item.mNextRefineMacMax = nextRefineMacMax;
                        item.mNextRefineDc = nextRefineDc;
                        item.mNextRefineDcMax = nextRefineDcMax;
                        item.mNextRefineMc = nextRefineMc;
                        item.mNextRefineMcMax = nextRefineMcMax;
                        item.mNextRefineSc = nextRefineSc;
                        item.mNextRefineScMax = nextRefineScMax;
                    }
                }
            }
        }

    }
    //法器变化
    private void netNotifyInfoItemTalismanChange(ByteArray mMsg)
    {
        int id = mMsg.readInt();
        int itemType = mMsg.readInt();
        int handle = mMsg.readInt();
        int level = mMsg.readInt(); //等级
        int exp = mMsg.readInt(); //经验
        int hp = mMsg.readInt(); //生命
        int ac = mMsg.readInt(); //物防
        int acm = mMsg.readInt(); //物防
        int mac = mMsg.readInt(); //魔防
        int macm = mMsg.readInt(); //魔防
        int dc = mMsg.readInt(); //攻击
        int dcm = mMsg.readInt(); //攻击
        int mc = mMsg.readInt(); //魔法
        int mcm = mMsg.readInt(); //魔法
        int sc = mMsg.readInt(); //道术
        int scm = mMsg.readInt(); //道术

        lock (mMap.mMiniGhosts)
        {
            InterGhost mGhost = mMap.mMiniGhosts[(uint)id];
            InterItem item = (InterItem)mGhost.mInfoItems[handle];
            if (item.mTypeID == itemType)
            {
                item.mTalisman_level = level;
                item.mTalisman_exp = exp;
                item.mTalisman_hp = hp;
                item.mTalisman_ac = ac;
                item.mTalisman_acm = acm;
                item.mTalisman_mac = mac;
                item.mTalisman_macm = macm;
                item.mTalisman_dc = dc;
                item.mTalisman_dcm = dcm;
                item.mTalisman_sc = sc;
                item.mTalisman_scm = scm;
                item.mTalisman_mc = mc;
                item.mTalisman_mcm = mcm;
            }
        }
    }
}
