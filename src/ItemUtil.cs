/*
 * Static helpers over the main character's item dictionary and the item definition table in
 * Global.mInterClient. They count stacks, clear new-item flags by position range, compare a
 * candidate equipment piece against what is equipped, classify items, and open the split, show,
 * destroy and discard flows. The comparison works in three steps: GetGoodTypeKey maps a type id to
 * one or two keys into mItems, GetPowerByJob scores each definition by one job stat, and
 * CheckItemPower or GetRoleItemLv compares the results. Passing sjUI makes these helpers use
 * SQCtrl.Instance's job and shifted keys instead of the main character's. Split, destroy and
 * discard end in Global.mInterClient requests, the last two only after a confirmation.
 */
using UnityEngine;
using System;
using AFEngine;
using System.Collections.Generic;
using InterMsg;


public class ItemUtil
{
    /// <summary>
    /// 统计数量
    /// </summary>
    /// <param name="typeId"></param>
    /// <returns></returns>
    public static int CountItemNumber(int typeId)
    {
        // Sums mZipNum over every item of the given type whose mPosition is in 0..74 inclusive.
        // Items at other positions are not counted, and a type with no matching items yields 0.
        int num = 0;
        // Holding the dictionary's own monitor keeps other code that locks the same object from
        // running while the values are enumerated.
        lock (Global.mInterClient.mMainCharacter.mItems)
        {
            var items = Global.mInterClient.mMainCharacter.mItems;
            foreach (var item in items.Values)
            {
                InterItem inter_item = (InterItem)item;
                if (inter_item.mTypeID == typeId && inter_item.mPosition >= 0 && inter_item.mPosition < 75)
                {
                    num += inter_item.mZipNum;
                }
            }
        }
        return num;
    }
    
    public static void ClearAllNewTipBag()
    {
        // Covers positions 0 to 99, since ClearAllNewTip's upper bound is exclusive.
        ClearAllNewTip(0, 100);
    }

    public static void ClearAllNewTipStorage()
    {
        // Covers positions 1000 to 1999.
        ClearAllNewTip(1000, 2000);
    }
    
    /// <summary>
    /// Sets mIsNewGet to false for every item whose mPosition lies in the half-open range
    /// [leftValue, rightValue). Items outside the range are untouched, and an empty range changes
    /// nothing.
    /// </summary>
    private static void ClearAllNewTip(int leftValue, int rightValue)
    {
        lock (Global.mInterClient.mMainCharacter.mItems)
        {
            var items = Global.mInterClient.mMainCharacter.mItems;
            foreach (var item in items.Values)
            {
                InterItem inter_item = (InterItem) item;
                if (inter_item.mPosition >= leftValue && inter_item.mPosition < rightValue)
                {
                    inter_item.mIsNewGet = false;
                }
            }
        }
    }

    /// <summary>
    /// 计算装备战力
    /// </summary>
    /// <returns></returns>
    public static int CheckItemPower(InterItem interItem, bool sjUI = false)
    {
        // Returns 0 when the equipped piece scores higher, 1 when the candidate scores higher and
        // 2 on a full tie. The first score is the job stat from GetPowerByJob, and a tie falls
        // back to the sum of the four mAC/mACMax/mMAC/mMACMax fields. Example: job stats 20 and
        // 20, equipped fields 5+8+0+0=13, candidate fields 4+6+2+3=15, so the result is 1.
        int[] otherAttrs = new int[4];
        int[] otherAttrs2 = new int[4];
        // otherAttrs receives the four fields of the equipped piece GetRolePower scored last. With
        // nothing equipped the score is 0 and otherAttrs stays all zero, so any candidate with a
        // nonzero stat or field wins.
        int roleAttr = GetRolePower(interItem.mTypeID, otherAttrs, sjUI);
        // The candidate is scored for its own required job; a required job of 0 makes
        // GetPowerByJob fall back to the current job.
        int needType = Global.mInterClient.mItemDesp2[interItem.mTypeID].mNeedType;
        int itemAttr = GetPowerByJob(needType, Global.mInterClient.mItemDesp2[interItem.mTypeID], otherAttrs2, sjUI);
        if (roleAttr > itemAttr)
        {
            return 0;//小于
        }
        else if (roleAttr < itemAttr)
        {
            return 1;//大于
        }
        else
        {
            // The job stats are equal, so both totals are reused to hold the sums of the four
            // fields instead.
            roleAttr = 0;
            itemAttr = 0;
            for (int i = 0; i < 4; i++)
            {
                roleAttr += otherAttrs[i];
                itemAttr += otherAttrs2[i];
            }
            if (roleAttr != itemAttr)
            {
                return roleAttr > itemAttr ? 0 : 1;//小于或大于
            }
            else
            {
                return 2;//等于
            }
        }
    }

    /// <summary>
    /// Scores what is equipped in the slot or slots matching typeid. Categories 5 and 6 have two
    /// slots and return the lower of the two scores. An empty slot, or a category GetGoodTypeKey
    /// does not know, scores 0.
    /// </summary>
    private static int GetRolePower(int typeid, int[] otherAttrs, bool sjUI = false)
    {
        int rKey = 0;
        int lKey = 0;
        int myTargetItemtypeid = typeid;

        GetGoodTypeKey(myTargetItemtypeid, out rKey, out lKey, sjUI);

        int rPower = 0;
        int lPower = 0;

        // typeid / 10000 is the same category GetGoodTypeKey switches on; for example, 51234 gives
        // 5.
        if (myTargetItemtypeid / 10000 == 5 || myTargetItemtypeid / 10000 == 6)
        {
            if (rKey != 0 && Global.mInterClient.mMainCharacter.mItems.ContainsKey(rKey))
            {
                int itemKey = ((InterItem)Global.mInterClient.mMainCharacter.mItems[rKey]).mTypeID;

                // Each GetPowerByJob call overwrites otherAttrs, so with both slots filled it ends
                // up holding the left slot's fields.
                rPower = GetPowerByJob(sjUI ? SQCtrl.Instance.nJob : Global.mInterClient.mMainCharacter.mJob, Global.mInterClient.mItemDesp2[itemKey], otherAttrs);
            }

            if (lKey != 0 && Global.mInterClient.mMainCharacter.mItems.ContainsKey(lKey))
            {
                int itemKey = ((InterItem)Global.mInterClient.mMainCharacter.mItems[lKey]).mTypeID;
                lPower = GetPowerByJob(sjUI ? SQCtrl.Instance.nJob : Global.mInterClient.mMainCharacter.mJob, Global.mInterClient.mItemDesp2[itemKey], otherAttrs);
            }
            // Example: right 30 and left 25 returns 25. An empty slot keeps 0 and is therefore the
            // one returned.
            if (rPower < lPower)
            {
                return rPower;
            }
            return lPower;
        }
        else
        {
            if (rKey != 0 && Global.mInterClient.mMainCharacter.mItems.ContainsKey(rKey))
            {
                int itemKey = ((InterItem) Global.mInterClient.mMainCharacter.mItems[rKey]).mTypeID;
                rPower = GetPowerByJob(sjUI ? SQCtrl.Instance.nJob : Global.mInterClient.mMainCharacter.mJob,
                    Global.mInterClient.mItemDesp2[itemKey], otherAttrs);
                return rPower;
            }
            return 0;
        }
    }

    /// <summary>
    /// Copies the definition's mAC, mACMax, mMAC and mMACMax into otherAttrs[0..3] and returns one
    /// stat chosen by job: 100 gives mDCMax, 101 gives mMCMax, 102 gives mSCMax, and any other job
    /// gives 0. Job 0 is replaced by the current job, which is SQCtrl.Instance.nJob under sjUI and
    /// the main character's mJob otherwise.
    /// </summary>
    private static int GetPowerByJob(int job,InterItemDef interItemdef, int[] otherAttrs, bool sjUI = false)
    {
        int finalJob = job;
        if (finalJob == 0)
        {
            finalJob = sjUI ? SQCtrl.Instance.nJob : Global.mInterClient.mMainCharacter.mJob;
        }
        otherAttrs[0] = interItemdef.mAC;
        otherAttrs[1] = interItemdef.mACMax;
        otherAttrs[2] = interItemdef.mMAC;
        otherAttrs[3] = interItemdef.mMACMax;
        switch (finalJob)
        {
            case 100:
                return interItemdef.mDCMax;
            case 101:
                return interItemdef.mMCMax;
            case 102:
                return interItemdef.mSCMax;
            default:
                return 0;
        }
    }

    /// <summary>
    /// 获取角色装备等级
    /// </summary>
    /// <returns></returns>
    public static void GetRoleItemLv(int interItemTypeID, out int targetlv1, out int targetlv2)
    {
        // Reports mNeedParam and mNeedParam2 of the equipped piece a candidate of this type would
        // be measured against. For the two-slot categories 5 and 6 it picks the slot with the
        // lower mNeedParam2, then the lower mNeedParam, then the right slot. Both outputs are 0
        // when the type maps to no slot, and int.MinValue when a slot exists but the chosen one is
        // empty.
        int rKey = 0;
        int lKey = 0;
        int rightKey = 0;
        int myTargetItemtypeid = interItemTypeID;

        // GetGoodTypeKey is called without sjUI here, so the keys are always the main character's
        // own slots.
        GetGoodTypeKey(myTargetItemtypeid, out rKey, out lKey);

        int rPower = 0;
        int lPower = 0;

        int rLevel = 0;
        int lLevel = 0;
        
        if (myTargetItemtypeid / 10000 == 5 || myTargetItemtypeid / 10000 == 6)
        {
            if (rKey != 0 && Global.mInterClient.mMainCharacter.mItems.ContainsKey(rKey))
            {
                int itemKey = ((InterItem)Global.mInterClient.mMainCharacter.mItems[rKey]).mTypeID;
                rPower = Global.mInterClient.mItemDesp2[itemKey].mNeedParam;
                rLevel = Global.mInterClient.mItemDesp2[itemKey].mNeedParam2;
                // A Truga piece's values become 999, which puts it behind any ordinary piece in
                // the comparison below.
                TrugaEquipParse(itemKey, ref rPower, ref rLevel);
            }

            if (lKey != 0 && Global.mInterClient.mMainCharacter.mItems.ContainsKey(lKey))
            {
                int itemKey = ((InterItem)Global.mInterClient.mMainCharacter.mItems[lKey]).mTypeID;
                lPower = Global.mInterClient.mItemDesp2[itemKey].mNeedParam;
                lLevel = Global.mInterClient.mItemDesp2[itemKey].mNeedParam2;
                TrugaEquipParse(itemKey, ref lPower, ref lLevel);
            }
            // An empty slot keeps level 0 and is chosen, which then yields int.MinValue below.
            // Example: right level 40 and left 45 picks the right slot; both at 40 with mNeedParam
            // 3 and 5 also picks the right slot.
            if (rLevel < lLevel)
            {
                rightKey = rKey;
            }
            else if (rLevel == lLevel)
            {
                if (rPower <= lPower)
                {
                    rightKey = rKey;
                }
                else
                {
                    rightKey = lKey;
                }
            }
            else
            {
                rightKey = lKey;
            }
        }
        else
        {
            // Single-slot categories only look at the right key, because lKey is 0 for them.
            if (rKey != 0 && Global.mInterClient.mMainCharacter.mItems.ContainsKey(rKey))
            {
                int itemKey = ((InterItem)Global.mInterClient.mMainCharacter.mItems[rKey]).mTypeID;
                rPower = Global.mInterClient.mItemDesp2[itemKey].mNeedParam;
                rightKey = rKey;
            }
        }

        // The chosen slot's values are read again from its definition and passed through
        // TrugaEquipParse, so a Truga piece reports 999 for both outputs.
        if (rightKey != 0 && Global.mInterClient.mMainCharacter.mItems.ContainsKey(rightKey))
        {
            int itemKey = ((InterItem) Global.mInterClient.mMainCharacter.mItems[rightKey]).mTypeID;
            targetlv1 = Global.mInterClient.mItemDesp2[itemKey].mNeedParam;
            targetlv2 = Global.mInterClient.mItemDesp2[itemKey].mNeedParam2;

            TrugaEquipParse(itemKey, ref targetlv1, ref targetlv2);
        }
        else
        {
            // Both keys being 0 means the category has no slot at all. Otherwise the slot exists
            // but is empty, and int.MinValue sorts below any real value.
            if (rKey == 0 && lKey == 0)
            {
                targetlv1 = 0;
                targetlv2 = 0;
            }
            else
            {
                targetlv1 = int.MinValue;
                targetlv2 = int.MinValue;
            }
        }

        
    }

    /// <summary>
    /// Overwrites both values with 999 only for items InterItemDef.IsTrugaEquip accepts; other
    /// items pass through unchanged.
    /// </summary>
    public static void TrugaEquipParse(int typeId, ref int targetlv1, ref int targetlv2)
    {
        if (InterItemDef.IsTrugaEquip(typeId))
        {
            targetlv1 = 999;
            targetlv2 = 999;
        }
    }

    /// <summary>
    /// Maps a type id's category (typeId / 10000) to keys into mItems. Listed single-slot
    /// categories get key = -(category * 2) and key2 = 0, categories 5 and 6 get fixed pairs, and
    /// any other category gets 0 and 0. Example: 30005 is category 3, so key is -6, or -200006 with
    /// sjUI, which subtracts 200000.
    /// </summary>
    private static void GetGoodTypeKey(int typeId, out int key, out int key2, bool sjUI = false)
    {
        switch (typeId / 10000)
        {
            case 2:
            case 3:
            case 4:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
            case 19:
            case 20:
            case 21:
            case 22:
            case 23:
            case 24:
            case 31:
            case 61:
            case 62:
            case 63:
            case 64:
            case 70:
            case 71:
            case 72:
            case 73:
            case 80:
            case 81:
            case 82:
            case 83:
            case 84:
            case 85:
            case 42:
            case 43:
            {
                key = -(typeId / 10000 * 2);
                key2 = 0;
                if (sjUI)
                {
                    key -= 20 * 10000;
                }
            }
                break;
            // Category 5 is a two-slot category using -10 and -11; sjUI shifts both keys together.
            case 5:
            {
                key = -10;
                key2 = -11;
                if (sjUI)
                {
                    key -= 20 * 10000;
                    key2 -= 20 * 10000;
                }
            }
                break;
            case 6:
            {
                key = -12;
                key2 = -13;
                if (sjUI)
                {
                    key -= 20 * 10000;
                    key2 -= 20 * 10000;
                }
            }
                break;
            default:
                key = 0;
                key2 = 0;
                break;
        }
    }

    /// <summary>
    /// Sets the equipment title from CheckItemPower's 0/1/2 result, or to -1 when the job is not
    /// valid or the item is not equipment. A type missing from mItemDesp2 is logged and leaves the
    /// title unchanged, which also keeps CheckItemPower from reading an absent definition.
    /// </summary>
    public static void SetEquipPowerTitle(EquipSpr equipSpr, bool vaildJob = true)
    {
        if (!vaildJob)
        {
            equipSpr.EquipTitleInit(-1);
            return;
        }

        InterItem interItem = equipSpr.it;

        if (!InterItemDef.IsEquipment(interItem.mTypeID))
        {
            equipSpr.EquipTitleInit(-1);
            return;
        }

        if (!Global.mInterClient.mItemDesp2.ContainsKey(interItem.mTypeID))
        {
            Debug.LogError("can not find typeID--> " + interItem.mTypeID);
            return;
        }

        equipSpr.EquipTitleInit(CheckItemPower(interItem));
    }

    /// <summary>
    /// Passes the inverse of vaildJob, so an invalid job marks the goods with true.
    /// </summary>
    public static void SetEquipIsVaildJob(EquipSpr equipSpr, bool vaildJob = true)
    {
        if (!vaildJob)
        {
            equipSpr.SetGoodsIsBelongMyJob(true);
        }
        else
        {
            equipSpr.SetGoodsIsBelongMyJob(false);
        }
    }

    /// <summary>
    /// 设置装备特效
    /// </summary>
    /// <param name="espr"></param>
    public static void SetItemEffect(EquipSpr espr)
    {
        // The definition is read without a presence check, so this assumes the type exists in
        // mItemDesp2.
        int quaLity = Global.mInterClient.mItemDesp2[espr.it.mTypeID].mQuality;
        espr.ItemEffectTex.spriteName = EquipUtil.GetEffectColorName(quaLity);
    }

    /// <summary>
    /// 能否一键使用观察
    /// </summary>
    /// <param name="type_id"></param>
    /// <returns></returns>
    public static bool CanOneKeyUse(int type_id)
    {
        // Only non-equipment with a known definition and mDoAction 2 or 3 qualifies. A missing
        // client or table gives false.
        if (Global.mInterClient == null || Global.mInterClient.mItemDesp2 == null)
        {
            return false;
        }
        if (!InterItemDef.IsEquipment(type_id) && Global.mInterClient.mItemDesp2.ContainsKey(type_id))
        {
            int action = Global.mInterClient.mItemDesp2[type_id].mDoAction;
            if (action == 2 || action == 3)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 是否能使用观察
    /// </summary>
    /// <param name="type_id"></param>
    /// <returns></returns>
    public static bool CanSettingRoatry(int type_id)
    {
        // Same test as CanOneKeyUse but for mDoAction 1 or 3, so action 3 passes both checks.
        if (!InterItemDef.IsEquipment(type_id) &&
       Global.mInterClient != null &&
       Global.mInterClient.mItemDesp2 != null &&
       Global.mInterClient.mItemDesp2.ContainsKey(type_id))
        {
            int action = Global.mInterClient.mItemDesp2[type_id].mDoAction;
            if (action == 1 || action == 3)
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsSJMedicinal(int id)
    {
        // True if the id is in either ItemUser list.
        if (ItemUser.AllSJHPMPItemID.Contains(id) || ItemUser.AllSJHPMPItemPackID.Contains(id))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取仓库最大格子数
    /// </summary>
    /// <returns></returns>
    public static int GetDepotMaxNum()
    {
        // A fixed base of 1074 plus the character's mDepotSlotAdd.
        return 1074 + Global.mInterClient.mMainCharacter.mDepotSlotAdd;
    }

    /// <summary>
    /// A requirement of 0 accepts every job. A type missing from mItemDesp2 is never valid.
    /// </summary>
    public static bool IsValidJob(int mTypeID)
    {
        if (!Global.mInterClient.mItemDesp2.ContainsKey(mTypeID))
        {
            return false;
        }
        if (Global.mInterClient.mItemDesp2[mTypeID].mNeedType != 0 && Global.mInterClient.mItemDesp2[mTypeID].mNeedType != Global.mInterClient.mMainCharacter.mJob)
        {
            return false;
        }
        return true;

    }
    /// <summary>
    /// A GetGoodsSex result of 0 accepts any gender; any other result must equal mGender.
    /// </summary>
    public static bool IsValidSex(int mTypeID)
    {
        int result = GetGoodsSex(mTypeID);
        if (result != 0 && result != Global.mInterClient.mMainCharacter.mGender)
        {
            return false;
        }
        return true;

    }
    /// <summary>
    /// Same as IsValidJob but checked against SQCtrl.Instance.nJob.
    /// </summary>
    public static bool IsValidSJJob(int mTypeID)
    {
        if (!Global.mInterClient.mItemDesp2.ContainsKey(mTypeID))
        {
            return false;
        }
        if (Global.mInterClient.mItemDesp2[mTypeID].mNeedType != 0 && Global.mInterClient.mItemDesp2[mTypeID].mNeedType != SQCtrl.Instance.nJob)
        {
            return false;
        }
        return true;

    }
    /// <summary>
    /// Same as IsValidSex but checked against SQCtrl.Instance.nGender.
    /// </summary>
    public static bool IsValidSJSex(int mTypeID)
    {
        int result = GetGoodsSex(mTypeID);
        if (result != 0 && result != SQCtrl.Instance.nGender)
        {
            return false;
        }
        return true;

    }

    /// <summary>
    /// Only cloth items have a gender. A nonzero resource id below 1000 gives 200, one above 1000
    /// gives 201, and 0, exactly 1000 or any non-cloth type gives 0.
    /// </summary>
    public static int GetGoodsSex(int mTypeID)
    {
        if (InterItemDef.IsCloth(mTypeID))
        {
            int getcloth = Global.mInterClient.mItemDesp2[mTypeID].mResourceID;
            if (getcloth < 1000 && getcloth != 0)
            {
                return 200;
            }
            else if (getcloth > 1000)
            {
                return 201;
            }
            return 0;
        }
        return 0;
    }

    /// <summary>
    /// Builds a new InterItem copying the listed attribute groups. Fields left out of the
    /// initializer, such as mPosition, mZipNum and mIsNewGet, keep their defaults. Null input
    /// returns null.
    /// </summary>
    public static InterItem CloneItem(InterItem proto)
    {
        if (proto != null)
        {
            return new InterItem()
            {
                mTypeID = proto.mTypeID,
                mLuck = proto.mLuck,
                mDuraMax = proto.mDuraMax,
                mDuration = proto.mDuration,
                mItemFlags = proto.mItemFlags,
                mAddAC = proto.mAddAC,
                mAddMAC = proto.mAddMAC,
                mAddDC = proto.mAddDC,
                mAddMC = proto.mAddMC,
                mAddSC = proto.mAddSC,
                mProtect = proto.mProtect,
                mAddHp = proto.mAddHp,
                mAddMp = proto.mAddMp,
                mCritRate = proto.mCritRate,
                mUpgradeCount = proto.mUpgradeCount,
                
                // 升阶属性
                mCurUpgradCount = proto.mCurUpgradCount,
                mMaxUpgradeCount = proto.mMaxUpgradeCount,

                // 升星属性
                mStrongHp = proto.mStrongHp,
                mStrongMp = proto.mStrongMp,
                mStrongAc = proto.mStrongAc,
                mStrongAcMax = proto.mStrongAcMax,
                mStrongMac = proto.mStrongMac,
                mStrongMacMax = proto.mStrongMacMax,
                mStrongDc = proto.mStrongDc,
                mStrongDcMax = proto.mStrongDcMax,
                mStrongMc = proto.mStrongMc,
                mStrongMcMax = proto.mStrongMcMax,
                mStrongSc = proto.mStrongSc,
                mStrongScMax = proto.mStrongScMax,
                mNextStrongHp = proto.mNextStrongHp,
                mNextStrongMp = proto.mNextStrongMp,
                mNextStrongAc = proto.mNextStrongAc,
                mNextStrongAcMax = proto.mNextStrongAcMax,
                mNextStrongMac = proto.mNextStrongMac,
                mNextStrongMacMax = proto.mNextStrongMacMax,
                mNextStrongDc = proto.mNextStrongDc,
                mNextStrongDcMax = proto.mNextStrongDcMax,
                mNextStrongMc = proto.mNextStrongMc,
                mNextStrongMcMax = proto.mNextStrongMcMax,
                mNextStrongSc =proto.mNextStrongSc,
                mNextStrongScMax = proto.mNextStrongScMax,

                // 注灵
                mSpiritLevel = proto.mSpiritLevel,
                mMaxSpiritLevel = proto.mMaxSpiritLevel,

                // 淬炼
                mRefineHp = proto.mRefineHp,
                mRefineMp = proto.mRefineMp,
                mRefineAc = proto.mRefineAc,
                mRefineAcMax = proto.mRefineAcMax,
                mRefineMac = proto.mRefineMac,
                mRefineMacMax = proto.mRefineMacMax,
                mRefineDc = proto.mRefineDc,
                mRefineDcMax = proto.mRefineDcMax,
                mRefineMc = proto.mRefineMc,
                mRefineMcMax = proto.mRefineMcMax,
                mRefineSc = proto.mRefineSc,
                mRefineScMax = proto.mRefineScMax,
                mNextRefineHp = proto.mNextRefineHp,
                mNextRefineMp = proto.mNextRefineMp,
                mNextRefineAc = proto.mNextRefineAc,
                mNextRefineAcMax = proto.mNextRefineAcMax,
                mNextRefineMac = proto.mNextRefineMac,
                mNextRefineMacMax = proto.mNextRefineMacMax,
                mNextRefineDc = proto.mNextRefineDc,
                mNextRefineDcMax = proto.mNextRefineDcMax,
                mNextRefineMc = proto.mNextRefineMc,
                mNextRefineMcMax = proto.mNextRefineMcMax,
                mNextRefineSc = proto.mNextRefineSc,
                mNextRefineScMax = proto.mNextRefineScMax,

                // 祝福
                mPrayLevel = proto.mPrayLevel,
                mCurPrayCount1 = proto.mCurPrayCount1,
                mCurPrayCount2 = proto.mCurPrayCount2,
                mCurPrayCount3 = proto.mCurPrayCount3,
                mCurPrayCount4 = proto.mCurPrayCount4,
                mCurPrayCount5 = proto.mCurPrayCount5,
                mMaxPrayCount = proto.mMaxPrayCount,
                mPrayHp = proto.mPrayHp,
                mPrayAc = proto.mPrayAc,
                mPrayAcMax = proto.mPrayAcMax,
                mPrayMac = proto.mPrayMac,
                mPrayMacMax = proto.mPrayMacMax,
                mPrayReduceCrit = proto.mPrayReduceCrit,
                mPrayReduceCritPrec = proto.mPrayReduceCritPrec,
                mPrayDc = proto.mPrayDc,
                mPrayDcMax = proto.mPrayDcMax,
                mPrayMc = proto.mPrayMc,
                mPrayMcMax = proto.mPrayMcMax,
                mPraySc = proto.mPraySc,
                mPrayScMax = proto.mPrayScMax
            };
        }
        return null;
    }
    /// <summary>
    /// Type ids 130000 to 139999 inclusive.
    /// </summary>
    public static bool IsGem(int typeId)
    {
        return typeId >= 130000 && typeId <= 139999;
    }

    // 时装
    public static bool IsFashion(int typeId)
    {
        // Type ids 430000 to 439999 inclusive.
        return typeId >= 430000 && typeId <= 439999;
    }

    // 符文
    public static bool IsRune(int itemType)
    {
        // Takes an item type code as used by GetItemTypeName, not a type id.
        return itemType == 30;
    }

    /// <summary>
    /// Maps type codes 1 to 30 to display names; any other code gets the default label.
    /// </summary>
    public static string GetItemTypeName(int itemType)
    {
        switch (itemType)
        {
            case 1:
                {
                    return "道具";
                }
            case 2:
                {
                    return "药品";
                }
            case 3:
                {
                    return "材料";
                }
            case 4:
                {
                    return "神符";
                }
            case 5:
                {
                    return "神盾";
                }
            case 6:
                {
                    return "神剑";
                }
            case 7:
                {
                    return "神珠";
                }
            case 8:
                {
                    return "武器";
                }
            case 9:
                {
                    return "衣服";
                }
            case 10:
                {
                    return "护腕";
                }
            case 11:
                {
                    return "戒指";
                }
            case 12:
                {
                    return "腰带";
                }
            case 13:
                {
                    return "鞋子";
                }
            case 14:
                {
                    return "项链";
                }
            case 15:
                {
                    return "头盔";
                }
            case 16:
                {
                    return "面甲";
                }
            case 17:
                {
                    return "肩甲";
                }
            case 18:
                {
                    return "护膝";
                }
            case 19:
                {
                    return "足饰";
                }
            case 20:
                {
                    return "勋章";
                }
            case 21:
                {
                    return "矿石";
                }
            case 22:
                {
                    return "技能书";
                }
            case 23:
                {
                    return "魔冠";
                }
            case 24:
                {
                    return "魔巾";
                }
            case 25:
                {
                    return "魔镜";
                }
            case 26:
                {
                    return "魔链";
                }
            case 27:
                {
                    return "魔玉";
                }
            case 28:
                {
                    return "魔鼓";
                }
            case 29:
                {
                    return "魂石";
                }
            case 30:
                {
                    return "符文";
                }
            default:
                {
                    return "其他";
                }
        }
    }

    /// <summary>
    /// Stacks of two or fewer split off one unit at once. Larger stacks open a number picker from 1
    /// to mZipNum - 1, so at least one unit stays in the original stack; for example, a stack of 5
    /// allows 1 to 4.
    /// </summary>
    public static void DivideItem(InterItem item, Transform parentPanel)
    {
        if (item == null)
        {
            return;
        }

        if (item.mZipNum <= 2)         //2个或2个以下,直接扔下
        {
            Global.mInterClient.DivideItem(item.mPosition, 1);
            return;
        }

        InterItemDef itemDef = Global.mInterClient.mItemDesp2[item.mTypeID];
        int effectColor = itemDef.mQuality;
        // The panel shows the item name wrapped in its quality colour code and closed with [-].
        string name = EquipUtil.GetEffectColorCode(effectColor) + itemDef.mName + "[-]";

        var ui = Global.ASSERT_PATH + "selectnumberpanel" + ".winner";
        // The panel prefab loads asynchronously. The callback builds it through
        // SelectNumberPanel.Create, and the chosen count reaches Global.mInterClient.DivideItem
        // only when the player confirms.
        Global.netload.LoadResource(ui, delegate (object retValue, object param)
        {
            GameObject selectNumObj = (GameObject)retValue;
            SelectNumberPanel selectNumberPanel = selectNumObj.GetComponent<SelectNumberPanel>();
            SelectNumberPanel.Create(
                selectNumberPanel,
                "拆分物品",
                "选择数量",
                item.mZipNum - 1,
                1,
                EquipUtil.GetEffectColorName(effectColor),
                name,
                parentPanel,
                (int num) =>
                {
                    DivideCallBack(num, item);
                }
            );
        }
        , null
        , false
        );
    }

    /// <summary>
    /// The lambda captures the item object, so mPosition is read as it stands when the player
    /// confirms.
    /// </summary>
    private static void DivideCallBack(int number, InterItem item)
    {
        Global.mInterClient.DivideItem(item.mPosition, number);
    }

    /// <summary>
    /// Opens the chat menu with a "##position,name##" token. If the type has no definition, the
    /// token stays null and the window still opens.
    /// </summary>
    public static void ShowItem(InterItem item)
    {
        if (item == null)
        {
            return;
        }

        string content = null;
        lock (Global.mInterClient.mItemDesp2)
        {
            if (Global.mInterClient.mItemDesp2.ContainsKey(item.mTypeID))
            {
                InterItemDef itemDef = Global.mInterClient.mItemDesp2[item.mTypeID];
                content = "##" + item.mPosition + "," + itemDef.mName + "##";
            }
        }

        Dictionary<string, string> chatParam = new Dictionary<string, string>();
        chatParam["way"] = "展示";
        chatParam["name"] = content;
        UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("聊天", (string)null, chatParam));
    }

    public static void DestroyItem(InterItem item)
    {
        if (item == null)
        {
            return;
        }

        string text;

        {
            text = "[beb3a7]物品销毁将永久消失，不可找回，\n是否继续销毁该物品？[-]";
        }

        // The confirmation goes out as message 32879, and the destroy request with the item's
        // position and type is sent only when the player accepts.
        ConfirmWindowParam param = new ConfirmWindowParam();
        param.text = text;
        param.clickbutton = delegate (bool ok)
        {
            if (ok)
            {
                Global.mInterClient.DestoryItem(item.mPosition, item.mTypeID);
            }
        };

        MsgDispatch.SendMsg(32879, param);
    }

    public static void DiscardItem(InterItem item)
    {
        // Items with the lowest bit of mItemFlags set get an alert and no dialog.
        if ((1 & item.mItemFlags) != 0)
        {
            Global.Alert("亲，绑定物品不能丢弃哦！");
            return;
        }

        // Uses the same confirmation message as DestroyItem; the drop request is sent only on
        // acceptance.
        ConfirmWindowParam param = new ConfirmWindowParam();
        param.text = "[beb3a7]是否丢弃物品？[-]";
        param.clickbutton = delegate(bool ok)
        {
            if (ok)
            {
                Global.mInterClient.DropItem(item.mPosition, item.mTypeID);
            }
        };
        param.windowTitle = "确认提示";
        param.needSelelctTipControl = true;
        param.selectKey = "EquipDiscard";
        
        MsgDispatch.SendMsg(32879, param);
    }

    /// <summary>
    /// Searches the main character's items first, then each mini ghost's mInfoItems on the current
    /// map, and returns the first holder found. isMain is true only for the main character. A null
    /// or unfound item gives false with owner null.
    /// </summary>
    public static bool FindOwner(InterItem item, out InterGhost owner, out bool isMain)
    {
        owner = null;
        isMain = false;

        if (item != null)
        {
            if (Global.mInterClient.mMainCharacter.mItems.ContainsValue(item))
            {
                owner = Global.mInterClient.mMainCharacter;
                isMain = true;
                return true;
            }
            else
            {
                var enumerator = Global.mInterClient.mMap.mMiniGhosts.Values.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    InterGhost martialGhost = enumerator.Current;
                    if (martialGhost.mInfoItems.ContainsValue(item))
                    {
                        owner = martialGhost;
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
