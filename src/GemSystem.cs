/*
 * Static client-side helper for the gem stone feature. It builds request messages and sends them
 * through Global.SendLuaMsg under the SYSTEM key, each with its own numeric command code. It scans
 * backpack slots 0–74 for gem items and works out per-hole red-point flags from three things: the
 * gems already set in mEquipGemInfoDic, the gem subtypes held in the backpack, and the tower floor
 * each position needs. Those floors come from SetPosActiveData; until it runs, every position
 * reports a requirement of 0. Suit tiers are parsed from mSuitSetDesp into suitMap and cached per
 * job, and all of this state is static and shared.
 */
using System;
using System.Collections.Generic;
using GemStoneMsg;
using InterMsg;
using UnityEngine;

public class GemSystem
{
    /// <summary>
    /// One suit tier: level is its 1-based key in suitMap, requireGemLevel comes from the config's
    /// suitNum, and props holds the running totals up to this tier.
    /// </summary>
    public class SuitInfo
    {
        public int level;
        public string name;
        public int requireGemLevel;
        public List<EquipProperty> props;

        /// <summary>
        /// Keeps the caller's list reference rather than copying it, so LoadSuitProps can add
        /// properties to the list after the tier is already stored in suitMap.
        /// </summary>
        public SuitInfo(int level, int requireGemLevel, List<EquipProperty> props)
        {
            this.level = level;
            this.requireGemLevel = requireGemLevel;
            this.props = props;
        }

        /// <summary>
        /// Starts the tier with an empty property list.
        /// </summary>
        public SuitInfo(int level, int requireGemLevel)
        {
            this.level = level;
            this.requireGemLevel = requireGemLevel;
            props = new List<EquipProperty>();
        }
    }

    public static readonly string SYSTEM = "GemStone"; // 魂石系统
    public static readonly string NAME = "魂石";

    /// <summary>
    /// Each position has this many holes. Hole i is matched against backpack gems of subtype 100 +
    /// i; for example, hole 0 pairs with subtype 100, which GetGemTypeName names as an attack gem.
    /// </summary>
    public static readonly int EQUIP_HOLD_COUNT = 4; // 装备上宝石的孔数
    public static readonly int MAX_TOTAL_LEVEL = 600; // 单个部位最大总级数

    /// <summary>
    /// Equipment position keys scanned by UpdateRedPointData and GetRedPoint, in this order.
    /// GetRedPoint stops at the first position that has a flag.
    /// </summary>
    public static readonly int[] EQUIP_POS_ARRAY = new[]
    {
        -4,
        -6,
        -8,
        -14,
        -12,
        -13,
        -10,
        -11,
        -18,
        -20,
        -70,
        -72,
        -74,
        -76,
        -16
    };

    /// <summary>
    /// Red-point statuses keyed by "{pos}/{hole}" strings; for example, "-4/2" is hole 2 of
    /// position -4.
    /// </summary>
    static NoticeTree m_redPointData = new NoticeTree();
    /// <summary>
    /// Maps an equipment position to the tower floor it needs. SetPosActiveData rebuilds it
    /// completely.
    /// </summary>
    private static Dictionary<int, int> m_towerFloorRequiredMap = new Dictionary<int, int>();


    /// <summary>
    /// Suit tiers keyed by level 1..N for the job stored in SUIT_Job. The value 0 means nothing is
    /// loaded, and a failed parse sets it back to 0.
    /// </summary>
    static Dictionary<int, SuitInfo> suitMap = new Dictionary<int, SuitInfo>();
    static int SUIT_Job = 0;

    public static int GetRedPointStatus(string keyStr)
    {
        return m_redPointData.GetTotalStatus(keyStr);
    }

    // 请求基本信息
    public static void Req_BaseInfo()
    {
        // Command 100 carries no payload, only an empty string.
        Global.SendLuaMsg(SYSTEM, 100, string.Empty);
    }

    public static void Req_GemsExp(int equipPos)
    {
        // Command 101 asks for the experience of the gems at one equipment position.
        var data = new Msg_C_S_Gem_Stone_Pos_Exp();
        data.nPos = equipPos; // 装备部位
        Global.SendLuaMsg(SYSTEM, 101, data);
    }

    // 吞噬魂石
    public static void Req_Devour(int equipPos, int gemType, List<int> gemPosList)
    {
        // Command 102 feeds the listed backpack gem positions into the given equipment position's
        // gem of the given type.
        var data = new Msg_C_S_Gem_Stone_Devour();
        data.nPosDevour = equipPos; // 装备部位
        data.nType = gemType; // 魂石类型
        data.posList.AddRange(gemPosList); // 吞噬魂石位置列表
        Global.SendLuaMsg(SYSTEM, 102, data);
    }

    // 镶嵌魂石
    public static void Req_Inset(int equipPos, int gemType, int gemPos)
    {
        // Command 103 sets one backpack gem, identified by its slot, into the equipment position.
        var data = new Msg_C_S_Gem_Stone_Set();
        data.nPosSet = equipPos; // 装备部位
        data.nType = gemType; // 魂石类型
        data.nPos = gemPos; // 镶嵌魂石位置
        Global.SendLuaMsg(SYSTEM, 103, data);
    }

    /// <summary>
    /// Returns a new list of gem items from backpack slots 0–74, kept in slot order. An item is
    /// added only once even if it sits in several slots, because Contains compares references. A
    /// null predicate accepts every gem. Callers may change the list; UpdateGems appends padding
    /// nulls to it.
    /// </summary>
    public static List<InterItem> PacksackGems(Predicate<InterItem> predicate = null)
    {
        var gems = new List<InterItem>();
        // The lock is held for the whole scan. It only excludes other code that locks this same
        // dictionary.
        lock (Global.mInterClient.mMainCharacter.mItems) // 添加锁
        {
            // Only slots 0–74 are visited; items at higher keys are never returned.
            for (var i = 0; i < 75; i++)
            {
                if (Global.mInterClient.mMainCharacter.mItems.ContainsKey(i))
                {
                    var loopItem = (InterItem)Global.mInterClient.mMainCharacter.mItems[i];
                    if (ItemUtil.IsGem(loopItem.mTypeID) && !gems.Contains(loopItem))
                    {
                        if (predicate == null || predicate(loopItem))
                        {
                            gems.Add(loopItem);
                        }
                    }
                }
            }
        }

        return gems;
    }

    public static void UpdateRedPointData()
    {
        // The first check relies on Unity's object-to-bool conversion. Nothing is written unless
        // the client and character exist and the feature is active.
        if (Global.mInterClient && Global.mInterClient.mMainCharacter != null && Global.CheckFunActive(NAME, false))
        {
            // 更新背包的魂石类型
            var gemTypes = new List<int>();
            lock (Global.mInterClient.mMainCharacter.mItems) // 添加锁
            {
                for (var i = 0; i < 75; i++)
                {
                    if (Global.mInterClient.mMainCharacter.mItems.ContainsKey(i))
                    {
                        var loopItem = (InterItem)Global.mInterClient.mMainCharacter.mItems[i];
                        // Gathers each distinct gem subtype in the backpack; GetPosNotice compares
                        // these against 100 + hole index.
                        if (ItemUtil.IsGem(loopItem.mTypeID) && !gemTypes.Contains(loopItem.mSubType))
                        {
                            gemTypes.Add(loopItem.mSubType);
                        }
                    }
                }
            }

            // Writes every hole's status, zeros included, so flags that no longer apply are
            // cleared in the tree.
            for (var i = 0; i < EQUIP_POS_ARRAY.Length; i++)
            {
                var noticeValues = GetPosNotice(EQUIP_POS_ARRAY[i], gemTypes);
                for (var j = 0; j < noticeValues.Length; j++)
                {
                    m_redPointData.SetStatus(noticeValues[j], string.Format("{0}/{1}", EQUIP_POS_ARRAY[i], j));
                }
            }
        }
    }

    public static int GetRedPoint() // 获取头像红点
    {
        // Repeats UpdateRedPointData's scan but never writes m_redPointData. It returns 1 at the
        // first hole with a flag, and 0 when the feature is inactive or no hole qualifies.
        if (Global.mInterClient && Global.mInterClient.mMainCharacter != null && Global.CheckFunActive(NAME, false))
        {
            var gemTypes = new List<int>();
            lock (Global.mInterClient.mMainCharacter.mItems) // 添加锁
            {
                for (var i = 0; i < 75; i++)
                {
                    if (Global.mInterClient.mMainCharacter.mItems.ContainsKey(i))
                    {
                        var loopItem = (InterItem)Global.mInterClient.mMainCharacter.mItems[i];
                        if (ItemUtil.IsGem(loopItem.mTypeID) && !gemTypes.Contains(loopItem.mSubType))
                        {
                            gemTypes.Add(loopItem.mSubType);
                        }
                    }
                }
            }

            for (var i = 0; i < EQUIP_POS_ARRAY.Length; i++)
            {
                var noticeValues = GetPosNotice(EQUIP_POS_ARRAY[i], gemTypes);
                for (var j = 0; j < noticeValues.Length; j++)
                {
                    if (noticeValues[j] > 0)
                    {
                        return 1;
                    }
                }
            }
        }

        return 0;
    }

    public static void GetSuitInfo(int job, int gemLevel, out SuitInfo cur, out SuitInfo next)
    {
        // Both outputs stay null if the suit data for this job cannot be loaded.
        cur = null;
        next = null;
        if (LoadSuitProps(job))
        {
            // These hold suitMap keys (tier levels) once matched. The sentinels int.MinValue and
            // int.MaxValue mean no match, which leaves cur or next null.
            var minRequireLevel = int.MinValue;
            var maxRequireLevel = int.MaxValue;
            foreach (var kvp in suitMap.Values)
            {
                if (kvp.requireGemLevel <= gemLevel && kvp.requireGemLevel > minRequireLevel)
                {
                    minRequireLevel = kvp.level;
                }

                if (kvp.requireGemLevel > gemLevel && kvp.requireGemLevel < maxRequireLevel)
                {
                    maxRequireLevel = kvp.level;
                }
            }

            if (minRequireLevel != int.MinValue)
            {
                cur = suitMap[minRequireLevel];
            }

            if (maxRequireLevel != int.MaxValue)
            {
                next = suitMap[maxRequireLevel];
            }
        }
    }

    /// <summary>
    /// Returns true at once when suits for this job are already cached. Otherwise it looks up key
    /// 10000000 + job (job 1 gives 10000001). If that key is missing it returns false and leaves
    /// suitMap and SUIT_Job unchanged.
    /// </summary>
    private static bool LoadSuitProps(int job)
    {
        if (SUIT_Job != job)
        {
            var key = 10000000 + job;
            if (Global.mInterClient.mSuitSetDesp.ContainsKey(key))
            {
                // Clearing first stops tiers from an earlier job from mixing in. It also keeps the
                // Add calls below from hitting keys that already exist.
                suitMap.Clear();
                try
                {
                    var map = Global.mInterClient.mSuitSetDesp[key] as Dictionary<string, object>;
                    var count = (int)map["iSize"];
                    List<EquipProperty> preLevelProps = new List<EquipProperty>();
                    for (var i = 0; i < count; i++)
                    {
                        var innerMap = (map["paramlist"] as List<Dictionary<string, object>>)[i];
                        var jlist = (List<int>)innerMap["iValue"];
                        // Attribute names are paired with iValue entries by index; for example,
                        // "dc:mdc:hp" gives three names for jlist[0..2]. If size is larger than
                        // either list, the indexing throws and the catch below handles it.
                        var slist = ((string)innerMap["strAttribs"]).Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                        var size = (int)innerMap["size"];
                        var suitNum = (int)innerMap["suitNum"];
                        var newProps = new List<EquipProperty>();
                        // The tier is stored before its properties are built. This works because
                        // newProps is the same list the tier keeps.
                        suitMap.Add(i + 1, new SuitInfo(i + 1, suitNum, newProps));
                        var dc = 0;
                        var mdc = 0;
                        var mc = 0;
                        var mmc = 0;
                        var sc = 0;
                        var msc = 0;
                        var ac = 0;
                        var acm = 0;
                        var mac = 0;
                        var macm = 0;
                        var rc = 0;
                        var rcp = 0;
                        var hp_pres = 0;
                        var hp = 0;
                        for (var j = 0; j < size; j++)
                        {
                            // Unknown names are ignored. If a name repeats, its last value wins.
                            switch (slist[j])
                            {
                                case "dc": dc = jlist[j]; break;
                                case "mdc": mdc = jlist[j]; break;
                                case "mc": mc = jlist[j]; break;
                                case "mmc": mmc = jlist[j]; break;
                                case "sc": sc = jlist[j]; break;
                                case "msc": msc = jlist[j]; break;
                                case "ac": ac = jlist[j]; break;
                                case "acm": acm = jlist[j]; break;
                                case "mac": mac = jlist[j]; break;
                                case "macm": macm = jlist[j]; break;
                                case "rc": rc = jlist[j]; break;
                                case "rcp": rcp = jlist[j]; break;
                                case "hp_pres": hp_pres = jlist[j]; break;
                                case "hp": hp = jlist[j]; break;
                            }
                        }

                        // Ranged stats pair a min with a max. The single-value stats further down
                        // pass a null max.
                        if (dc != 0 || mdc != 0)
                        {
                            newProps.Add(new EquipProperty("物理攻击", dc, mdc, false));
                        }

                        if (mc != 0 || mmc != 0)
                        {
                            newProps.Add(new EquipProperty("魔法攻击", mc, mmc, false));
                        }

                        if (sc != 0 || msc != 0)
                        {
                            newProps.Add(new EquipProperty("道术攻击", sc, msc, false));
                        }

                        if (ac != 0 || acm != 0)
                        {
                            newProps.Add(new EquipProperty("物理防御", ac, acm, false));
                        }

                        if (mac != 0 || macm != 0)
                        {
                            newProps.Add(new EquipProperty("魔法防御", mac, macm, false));
                        }

                        if (rc != 0)
                        {
                            newProps.Add(new EquipProperty("暴击抗性", rc, null, false));
                        }

                        if (rcp != 0)
                        {
                            newProps.Add(new EquipProperty("暴击免伤", rcp, null, false));
                        }

                        if (hp != 0)
                        {
                            newProps.Add(new EquipProperty("生命", hp, null, false));
                        }

                        // preLevelProps starts as an empty list, so tier 1 keeps its own values.
                        // Each later tier adds the previous tier's totals for matching names; for
                        // example, hp 100 at tier 1 and hp 50 at tier 2 gives tier 2 a total of
                        // 150.
                        if (preLevelProps != null)
                        {
                            foreach (var prop in newProps)
                            {
                                var preProp = EquipProperty.FindPropFromListByName(preLevelProps, prop.name);
                                if (preProp != null)
                                {
                                    // A value or max is added only when both sides have one.
                                    if (prop.value.HasValue && preProp.value.HasValue)
                                    {
                                        prop.value += preProp.value;
                                    }

                                    if (prop.max.HasValue && preProp.max.HasValue)
                                    {
                                        prop.max += preProp.max;
                                    }
                                }
                            }
                        }

                        // newProps already holds running totals, so passing it on makes every tier
                        // the sum of itself and all lower tiers.
                        preLevelProps = newProps;
                    }

                    // The cache is marked as loaded for this job only after every tier has parsed.
                    SUIT_Job = job;
                    return true;
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex);
                    // Resetting to 0 makes the next call for this job try the parse again. suitMap
                    // may still hold the tiers that were added before the failure.
                    SUIT_Job = 0;
                    return false;
                }
            }

            return false;
        }

        return true;
    }

    private static int[] GetPosNotice(int pos, List<int> gemTypes)
    {
        // Returns one flag per hole, 1 meaning "can improve". All flags stay 0 while
        // TowerSystem.Floor is below the position's required floor.
        var result = new int[GemSystem.EQUIP_HOLD_COUNT];
        if (TowerSystem.Floor >= GetTowerFloorRequired(pos))
        {
            var gemInfoDict = Global.mInterClient.mMainCharacter.mEquipGemInfoDic;
            for (var i = 0; i < GemSystem.EQUIP_HOLD_COUNT; i++)
            {
                var gem = 0;
                // A position with no entry in the dictionary is treated as holding gem id 0 in
                // every hole.
                if (gemInfoDict.ContainsKey(pos))
                {
                    gem = gemInfoDict[pos].GetGem(i);
                }

                // A hole is flagged only when the backpack holds subtype 100 + i and the gem in
                // the hole is not a max gem according to InterGemDef.IsMaxGem.
                if (gemTypes.Contains(100 + i))
                {
                    if (InterGemDef.IsMaxGem(gem))
                    {
                        result[i] = 0;
                    }
                    else
                    {
                        result[i] = 1;
                    }
                }
            }
        }

        return result;
    }

    // 获取部位累积镶嵌级别
    public static int GetEquipGemLevel(int pos)
    {
        // Adds up the definition level of each hole's gem. A missing position gives 0, and a hole
        // whose id has no definition adds nothing; for example, holes with levels 3, 5 and 2 plus
        // one undefined id give 10.
        var gemInfoDict = Global.mInterClient.mMainCharacter.mEquipGemInfoDic;
        var posInfo = default(EquipGemInfo);
        var gemDef = default(InterGemDef);
        if (gemInfoDict.ContainsKey(pos))
        {
            posInfo = gemInfoDict[pos];
        }

        var total = 0;
        for (var i = 0; i < GemSystem.EQUIP_HOLD_COUNT; i++)
        {
            if (posInfo != null)
            {
                gemDef = InterGemDef.GetData(posInfo.GetGem(i));
                if (gemDef != null)
                {
                    total += gemDef.level;
                }
            }
        }

        return total;
    }

    /// <summary>
    /// Describes only the first positive stat found, checked in this order: attack, HP, physical
    /// defence, magic defence. Job codes 100–102 pick a specific attack name; any other value uses
    /// the generic one. A null definition, or one with no positive stat, gives an empty string.
    /// </summary>
    public static string GetPropText(InterGemDef gemDef, int job = 0)
    {
        if (gemDef != null)
        {
            if (gemDef.attmin > 0 || gemDef.attmax > 0)
            {
                var attrName = "攻击";
                switch (job)
                {
                    case 100: attrName = "物理攻击"; break;
                    case 101: attrName = "魔法攻击"; break;
                    case 102: attrName = "道术攻击"; break;
                }

                return new EquipProperty(attrName, gemDef.attmin, gemDef.attmax, false).ToString();
            }

            if (gemDef.hp > 0)
            {
                return new EquipProperty("生命上限", gemDef.hp, true).ToString();
            }

            if (gemDef.acmin > 0 || gemDef.acmax > 0)
            {
                return new EquipProperty("物理防御", gemDef.acmin, gemDef.acmax, false).ToString();
            }

            if (gemDef.macmin > 0 || gemDef.macmax > 0)
            {
                return new EquipProperty("魔法防御", gemDef.macmin, gemDef.macmax, false).ToString();
            }

            return string.Empty;
        }

        return string.Empty;
    }

    public static string GetGemTypeName(int type)
    {
        // The subtype codes 100–103 are the same ones GetPosNotice builds as 100 + hole index.
        switch (type)
        {
            case 100: return "攻击魂石";
            case 101: return "物防魂石";
            case 102: return "魔防魂石";
            case 103: return "生命魂石";
        }

        return "其他魂石";
    }

    public static void SetPosActiveData(System.IO.Stream stream)
    {
        // Replaces the whole unlock map with the server's list. A position repeated within one
        // message makes Dictionary.Add throw.
        var data = Global.ProtoDeserialize<Msg_S_C_Gem_Stone_Pos_Open_Info>(stream);
        m_towerFloorRequiredMap.Clear();
        foreach (var info in data.stonePosList)
        {
            m_towerFloorRequiredMap.Add(info.nPos, info.nOpenCengShu);
        }
    }

    public static int GetTowerFloorRequired(int pos)
    {
        // A position with no entry needs floor 0.
        if (m_towerFloorRequiredMap.ContainsKey(pos))
        {
            return m_towerFloorRequiredMap[pos];
        }

        return 0;
    }
}
