/*
 * Holds the fixed tooltip, chat and skill strings, plus two lookup tables filled at run time.
 * mTipsColor maps a style class to a bare hex colour; InitTipsColor fills it, and GetTipsColor
 * calls InitTipsColor on its own when the table is still empty. The four c*Color* fields are also
 * set only by InitTipsColor, so code that reads them before any InitTipsColor or first
 * GetTipsColor call gets string.Empty. ParseSuitDespJson fills mSuitDesp separately, and nothing
 * here calls it, so suit texts exist only after it has run.
 */
using System.Collections.Generic;
using UnityEngine;

namespace InterMsg
{
	/// <summary>
	/// Tooltip, chat and skill prompt texts. Style classes ("i_need_ok", "i_value_add"...) map to
	/// bare hex colours through GetTipsColor; the c*Color* members are bare hex colours too, since
	/// makespan wraps the result in "[" and "]".
	/// </summary>
	public static class PromptString
	{
		// Chat channel tags.
		public static string cChatWorld = "[世界]";
		public static string cChatMap = "[附近]";
		public static string cChatHorn = "[喇叭]";
		public static string cChatPrivate = "[私聊]";
		public static string cChatGuild = "[行会]";
		public static string cChatGroup = "[队伍]";
		public static string cChatNormal = "[普通]";

		public static string cVcoinShop = "元宝商城";

		// Colours, set by InitTipsColor.
		public static string cColorValueBaseNew = string.Empty;
		/// <summary>
		/// These start empty, not with a colour, and receive their values only from InitTipsColor;
		/// a caller that wraps one in "[" and "]" before that point produces "[]".
		/// </summary>
		public static string cColorValueAdv = string.Empty;
		public static string cColorStrongAndGem = string.Empty;
		public static string cColorEquipMentTips = string.Empty;

		// Section headers.
		public static string cTipBaseAttribute = "[f29e0e]基础属性[-]<br>";
		/// <summary>
		/// Each header already carries its own colour markup and a "&lt;br&gt;", so it is appended
		/// as a whole line. Its colour f29e0e is the same value as cColorStrongAndGem and the
		/// i_title_plus_succ class.
		/// </summary>
		public static string cTipEquipMent = "[f29e0e]强化属性[-]<br>";
		public static string cTipWash = "[f29e0e]洗练属性[-]<br>";
		public static string cTipGemInaly = "[f29e0e]宝石镶嵌[-]<br>";
		public static string cTipItemDescription = "[f29e0e]物品描述[-]<br>";

		// Requirements and state.
		public static string cItemQuality = "品质：";
		public static string cItemNeedLevel = "需要等级：";
		public static string cItemNeedYuanshenLevel = "需要元神等级：";
		public static string cItemNeedJob = "需要职业：";
		/// <summary>
		/// These three hold bare job names, shown after the cItemNeedJob label; unlike the labels
		/// around them, they have no trailing colon.
		/// </summary>
		public static string cItemNeedDC = "战士";
		public static string cItemNeedMC = "法师";
		public static string cItemNeedSC = "道士";
		public static string cItemDura = "耐久：";
		public static string cItemBreak = "已损坏";
		public static string cItemInvidation = "已失效";
		public static string cMSCRemainTime = "剩余时间：";
		public static string cMSCDay = "天";
		public static string cMSCHour = "小时";
		public static string cMSCMinite = "分";
		public static string cMSCSecond = "秒";

		// Consumables.
		public static string cItemHPRevo = "恢复生命：";
		public static string cItemMPRevo = "恢复魔法：";
		public static string cItemHPRevoK = "立即恢复生命：";
		public static string cItemMPRevoK = "立即恢复魔法：";
		public static string cItemCanUse = "可使用";
		public static string cItemStellUse = "还可使用";
		public static string cItemCi = "次";
		public static string cItemCanGet = "可获得：";
		public static string cItemTipContent = "内含物品：";
		public static string cItemTipNumber = "数量：";
		public static string cItemTipDownPK = "减少PK值：";
		public static string cItemTipHPRevoPSec = "秒恢复生命";
		public static string cItemTipMPRevoPSec = "秒恢复魔法";
		public static string cItemTipDian = "点";
		public static string cItemTipAddProb = "提升概率：";

		// Gems.
		public static string cItemNullGemStone = "[808080]未镶嵌宝石[-]";
		/// <summary>
		/// The gem lines carry their own 808080 markup, the same colour as the *_plus_fail classes,
		/// so callers add no colour of their own.
		/// </summary>
		public static string cItemOneGemStone = "[808080]可镶嵌一颗宝石[-]";

		// Attribute names.
		public static string cItemTipDC = "物理攻击";
		public static string cItemTipMC = "魔法攻击";
		public static string cItemTipSC = "道术攻击";
		public static string cItemTipAC = "物理防御";
		public static string cItemTipMAC = "魔法防御";
		public static string cItemTipMaxDC = "物理攻击上限";
		public static string cItemTipMaxMC = "魔法攻击上限";
		public static string cItemTipMaxSC = "道术攻击上限";
		public static string cItemTipMaxAC = "物理防御上限";
		public static string cItemTipMaxMAC = "魔法防御上限";
		public static string cItemTipActivateDC = "激活物理攻击";
		public static string cItemTipActivateMC = "激活魔法攻击";
		public static string cItemTipActivateSC = "激活道术攻击";
		public static string cItemTipActivateAC = "激活物理防御";
		public static string cItemTipActivateMAC = "激活魔法防御";
		public static string cItemTipMaxHp = "生命上限";
		public static string cItemTipMaxMp = "魔法上限";
		public static string cItemTipAcc = "准确";
		public static string cItemTipDodge = "敏捷";
		public static string cItemTipMDodge = "魔法躲避";
		public static string cItemTipPosionDodge = "毒物躲避";
		public static string cItemTipHpRecover = "生命恢复";
		public static string cItemTipMPRecover = "魔法恢复";
		public static string cItemTipPosionRecover = "中毒恢复";
		public static string cItemTipLuck = "幸运";
		public static string cItemTipUnluck = "诅咒";
		public static string cItemCriteRate = "暴击率";
		public static string mCritValue = "暴击伤害";
		public static string cItemTipPower = "战斗力";
		public static string cItemTipAddProp = "附加属性";
		public static string cItemTipUpdProp = "强化属性";

		// Flags, weight and prices.
		public static string cItemTipWeight = "重量：";
		public static string cItemTipBind = "已绑定";
		public static string cItemTipUseBind = "使用后绑定";
		public static string cItemTipShopSell = "出售价格：";
		public static string cShopPrice = "价格";
		public static string cItemTipGM = "金币";
		public static string cItemTipBindGM = "绑定金币";
		public static string cItemTipVcoin = "元宝";
		public static string cItemTipVcoinBind = "绑定元宝";

		// Skill descriptions, looked up by InterClient.get_skill_tip.
		public static string cSkillTipAI = "基础剑术，被动提升攻击的准确。";
		public static string cSkillTipAJ = "攻击时有几率造成额外伤害。";
		public static string cSkillTipAK = "攻击时同时伤害身后的目标，";
		public static string cSkillTipAL = "可穿透一格距离。";
		public static string cSkillTipAM = "挥舞武器攻击身边所有目标，";
		public static string cSkillTipAN = "开启后持续生效。";
		public static string cSkillTipAO = "下一次攻击造成大量伤害，";
		public static string cSkillTipAP = "需要时间蓄力。";
		public static string cSkillTipAQ = "向前冲撞，推开面前的目标，";
		public static string cSkillTipAR = "等级低于自己的目标会被击退。";
		public static string cSkillTipAS = "发射火球攻击单个目标。";
		public static string cSkillTipAT = "推开身边的目标。";
		public static string cSkillTipAU = "召唤雷电攻击单个目标。";
		public static string cSkillTipAV = "瞬间移动到随机位置。";
		public static string cSkillTipAW = "在地面生成火墙，持续伤害踏入的目标。";
		public static string cSkillTipAX = "发射闪电，伤害直线上的所有目标。";
		public static string cSkillTipAY = "召唤雷电攻击一片区域内的目标。";
		public static string cSkillTipAZ = "用魔法值抵挡受到的部分伤害。";
		public static string cSkillTipBA = "发射冰霜攻击单个目标。";
		public static string cSkillTipBB = "召唤火雨攻击一片区域内的目标。";
		public static string cSkillTipBC = "让怪物暂时成为自己的宠物。";
		public static string cSkillTipBD = "冻结一片区域内的目标。";
		public static string cSkillTipBE = "恢复目标的生命值。";
		public static string cSkillTipBF = "被动提升道术攻击的准确。";
		public static string cSkillTipBG = "使目标中毒，持续减少生命。";
		public static string cSkillTipBH = "发射符咒攻击单个目标。";
		public static string cSkillTipBI = "召唤骷髅为自己作战。";
		public static string cSkillTipBJ = "使自己和队友暂时隐身。";
		public static string cSkillTipBK = "提升一片区域内队友的魔法防御。";
		public static string cSkillTipBL = "提升一片区域内队友的物理防御。";
		public static string cSkillTipBM = "恢复一片区域内队友的生命值。";
		public static string cSkillTipBN = "召唤神兽为自己作战。";
		public static string cSkillTipBO = "复活倒下的队友。";
		public static string cSkillTipBP = "提升自身的道术攻击。";

		/// <summary>
		/// Suit set id to its description text, read from Resources/Data/suitdesp.json.
		/// </summary>
		public static Dictionary<int, string> mSuitDesp = new Dictionary<int, string>();

		/// <summary>
		/// Private style-class table. GetTipsColor treats an empty table as uninitialised, so
		/// clearing it from here makes the next GetTipsColor call rebuild it.
		/// </summary>
		static Dictionary<string, string> mTipsColor = new Dictionary<string, string>();

		/// <summary>
		/// Can be called again without harm: Clear followed by indexer assignments rebuilds the
		/// same 24 entries and resets the four colour fields. Any class added to the table
		/// elsewhere would be lost.
		/// </summary>
		public static void InitTipsColor()
		{
			cColorValueBaseNew = "ffffff";
			cColorValueAdv = "00b1ff";
			cColorStrongAndGem = "f29e0e";
			cColorEquipMentTips = "fffa00";

			mTipsColor.Clear();
			mTipsColor["i_name"] = "ffffff";
			mTipsColor["i_name_upgrade_lv"] = "00ff00";
			mTipsColor["i_need_ok"] = "00ff00";
			mTipsColor["i_need_fail"] = "ff0000";
			mTipsColor["i_duration"] = "ffffff";
			mTipsColor["i_validate"] = "00ff00";
			mTipsColor["i_invalidate"] = "ff0000";
			mTipsColor["i_domain_base"] = "c8b48c";
			mTipsColor["i_value_base"] = "ffffff";
			mTipsColor["i_value_add"] = "00ff00";
			mTipsColor["i_domain_plus_succ"] = "00b1ff";
			mTipsColor["i_value_plus_succ"] = "00b1ff";
			mTipsColor["i_domain_plus_fail"] = "808080";
			mTipsColor["i_value_plus_fail"] = "808080";
			mTipsColor["i_title_plus_succ"] = "f29e0e";
			mTipsColor["i_title_plus_fail"] = "808080";
			mTipsColor["i_title_jiping"] = "00b1ff";
			mTipsColor["i_title_upgrade"] = "f29e0e";
			mTipsColor["i_value_upgrade"] = "f29e0e";
			mTipsColor["i_upgrade_star"] = "fffa00";
			mTipsColor["i_flag"] = "ff8400";
			mTipsColor["i_sell_price"] = "ffd700";
			mTipsColor["i_weight"] = "ffffff";
			mTipsColor["i_desp"] = "c8c8c8";
		}

		/// <summary>
		/// Returns the bare hex colour for a style class. A class that is itself a 6-digit hex
		/// colour comes back unchanged; anything else unknown gives string.Empty.
		/// </summary>
		public static string GetTipsColor(string cls)
		{
			// Null or empty returns before the table is touched, so such a call never triggers the
			// lazy InitTipsColor.
			if (string.IsNullOrEmpty(cls))
			{
				return string.Empty;
			}
			// Lazy fill: the first lookup, for example GetTipsColor("i_flag"), runs InitTipsColor
			// and then finds "ff8400".
			if (mTipsColor.Count == 0)
			{
				InitTipsColor();
			}
			string color;
			// A named class is checked first. For example, "i_need_fail" returns "ff0000" without
			// reaching the hex test below.
			if (mTipsColor.TryGetValue(cls, out color))
			{
				return color;
			}
			// Fallback for callers that pass a colour instead of a class. "abc" fails this length
			// test and gives string.Empty, while "c8c8c8" goes on to the digit check.
			if (cls.Length != 6)
			{
				return string.Empty;
			}
			for (int i = 0; i < cls.Length; i++)
			{
				// Uri.IsHexDigit accepts both cases, so "FFD700" is returned with its capitals
				// unchanged. "gggggg" fails on its first character and gives string.Empty.
				if (!System.Uri.IsHexDigit(cls[i]))
				{
					return string.Empty;
				}
			}
			return cls;
		}

		/// <summary>
		/// Loads Data/suitdesp.json, an object of suit set id to description text, into mSuitDesp.
		/// A missing file leaves mSuitDesp empty.
		/// </summary>
		public static void ParseSuitDespJson()
		{
			// Clearing before loading means a second call replaces the earlier entries instead of
			// merging with them. When the asset is missing, the table stays empty rather than
			// keeping stale texts.
			mSuitDesp.Clear();
			// Resources paths are written without an extension and relative to a Resources folder,
			// which is why "Data/suitdesp" is used and not the .json file name.
			TextAsset asset = Resources.Load<TextAsset>("Data/suitdesp");
			if (asset == null)
			{
				return;
			}
			JsonData data = JsonMapper.ToObject(asset.text);
			foreach (string key in data.Keys)
			{
				int id;
				// Keys that are not integers, such as "note", are skipped silently. Two keys that
				// parse to the same id, such as "7" and "07", both write mSuitDesp[7], and the one
				// enumerated later wins.
				if (int.TryParse(key, out id))
				{
					mSuitDesp[id] = (string)data[key];
				}
			}
		}
	}
}
