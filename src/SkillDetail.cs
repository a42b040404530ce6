using UnityEngine;

/// <summary>
/// One skill's display data. Fields left at -1 have not been filled in.
/// </summary>
public class SkillDetail 
{
    /// <summary>
    /// 技能ID，用此判断技能类型
    /// </summary>
    public int mSkillID;
    /// <summary>
    /// 技能名
    /// </summary>
    public string mSkillName;


    /// <summary>
    /// 下一级技能名
    /// </summary>
    public string mNextSkillName;

    /// <summary>
    /// 技能等级
    /// </summary>
    public int mSkillLevel;
    /// <summary>
    /// 技能类型（1:主动技能，0:被动技能）
    /// </summary>
    public int mSkillType;


    /// <summary>
    /// 技能星数
    /// </summary>
    public int mSkillStar;

    /// <summary>
    /// 需要人物等级（技能开放所需要的人物等级）
    /// </summary>
    public int mCurLevel = -1;

    /// <summary>
    /// 是否学习
    /// </summary>
    public bool mIsActive = false;

    /// <summary>
    /// 当前消耗魔法
    /// </summary>
    public int mCurMagic = -1;
    /// <summary>
    /// 下一级消耗魔法
    /// </summary>
    public int mNextMagic = -1;


    /// <summary>
    /// 当前CD
    /// </summary>
    public int mCurCD = -1;

    /// <summary>
    /// 当前熟练
    /// </summary>
    public int mCurExp = -1;

    /// <summary>
    /// 需要熟练
    /// </summary>
    public int mMaxExp = -1;

    /// <summary>
    /// 技能描述
    /// </summary>
    public string mTip = string.Empty;


    /// <summary>
    /// 下一级技能描述
    /// </summary>
    public string mNextTip = string.Empty;

    //下一级所需人物等级
    public int mNextNeedLevel;

    //下级对应物品
    public int mNeedItemID;
    //威力增加
    public int mPowerAdd;

    /// <summary>
    /// Only learned skills can be maxed. Normal and ZXC attacks count as maxed as soon as they are
    /// learned. Otherwise the skill is maxed once current exp reaches max exp, and the -1 default
    /// max is met by any exp of 0 or more.
    /// </summary>
    public bool IsMax { get { return mIsActive && (mCurExp >= mMaxExp || IsNormalAttack || IsZXCAttack); } }

    private bool IsNormalAttack
    {
        get { return mSkillID == 503 || mSkillID == 401 || mSkillID == 102; }
    }
    //是否是剑修主动技能（情锁）
    public bool IsZXCAttack
    {
        get { return mSkillID == 109 || mSkillID == 415 || mSkillID == 515; }
    }
    /// <summary>
    /// Static form of IsZXCAttack, for when only an id is available. The two id lists must stay the
    /// same.
    /// </summary>
    public static bool IsZXCAttackFun(int skillId)
    {
        return skillId == 109 || skillId == 415 || skillId == 515; 
    }
}
