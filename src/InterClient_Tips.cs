using System;
using System.Collections.Generic;
using UnityEngine;
using InterMsg;

public partial class InterClient : MonoBehaviour
{
	/// <summary>
	/// Combat power line. The item's own value wins over the definition's. In the comparison view
	/// (ChangeColor with a compared definition) a higher value is green with "↑", a lower one red
	/// with "↓". A value of 0 or less gives an empty string.
	/// </summary>
	private string tip_make_equip_ComatEffectiveness(InterItem item, InterItemDef item_define, InterItem item_Icontrast, InterItemDef item_contrast, bool ChangeColor)
	{
		int power = item.mComat_effectiveness > 0 ? item.mComat_effectiveness : item_define.mComatEffectiveness;
		if (power <= 0)
		{
			return string.Empty;
		}
		string tip = PromptString.cItemTipPower + ":" + power;
		if (ChangeColor && item_contrast != null)
		{
			int other = item_contrast.mComatEffectiveness;
			if (item_Icontrast != null && item_Icontrast.mComat_effectiveness > 0)
			{
				other = item_Icontrast.mComat_effectiveness;
			}
			if (power > other)
			{
				tip = makespan("i_need_ok", tip + " ↑");
			}
			else if (power < other)
			{
				tip = makespan("i_need_fail", tip + " ↓");
			}
		}
		return tip;
	}

	/// <summary>
	/// Base attribute lines: the definition's ranges with the item's extra (mAdd*) and upgrade
	/// (mUpd*) values as bonuses. In the comparison view the ranges are coloured against the
	/// compared definition. targetID is not needed here; the upgrade bonus is in make_equipment_tips.
	/// </summary>
	private string tip_make_equip_base(InterItem item, InterItemDef item_define, InterItem item_Icontrast, InterItemDef item_contrast, bool ChangeColor, int targetID)
	{
		string info = string.Empty;
		string color = PromptString.cColorValueBaseNew;
		bool cmp = ChangeColor && item_contrast != null;

		info = tip_join(info, cmp
			? tip_make_equip_contrastColor(PromptString.cItemTipDC, item_define.mDC, 0, item_define.mDCMax, item.mAddDC, item.mUpdDC, item_contrast.mDCMax, color)
			: tip_make_equip_base_base(PromptString.cItemTipDC, item_define.mDC, 0, item_define.mDCMax, item.mAddDC, item.mUpdDC, color));
		info = tip_join(info, cmp
			? tip_make_equip_contrastColor(PromptString.cItemTipMC, item_define.mMC, 0, item_define.mMCMax, item.mAddMC, item.mUpdMC, item_contrast.mMCMax, color)
			: tip_make_equip_base_base(PromptString.cItemTipMC, item_define.mMC, 0, item_define.mMCMax, item.mAddMC, item.mUpdMC, color));
		info = tip_join(info, cmp
			? tip_make_equip_contrastColor(PromptString.cItemTipSC, item_define.mSC, 0, item_define.mSCMax, item.mAddSC, item.mUpdSC, item_contrast.mSCMax, color)
			: tip_make_equip_base_base(PromptString.cItemTipSC, item_define.mSC, 0, item_define.mSCMax, item.mAddSC, item.mUpdSC, color));
		info = tip_join(info, cmp
			? tip_make_equip_base_adv_contrastColor(color, PromptString.cItemTipMaxHp, item_define.mMaxHp, item.mAddHp, item_contrast.mMaxHp)
			: tip_make_equip_base_adv(color, PromptString.cItemTipMaxHp, item_define.mMaxHp, item.mAddHp));
		info = tip_join(info, cmp
			? tip_make_equip_base_adv_contrastColor(color, PromptString.cItemTipMaxMp, item_define.mMaxMp, item.mAddMp, item_contrast.mMaxMp)
			: tip_make_equip_base_adv(color, PromptString.cItemTipMaxMp, item_define.mMaxMp, item.mAddMp));
		info = tip_join(info, cmp
			? tip_make_equip_contrastColor(PromptString.cItemTipAC, item_define.mAC, 0, item_define.mACMax, item.mAddAC, item.mUpdAC, item_contrast.mACMax, color)
			: tip_make_equip_base_base(PromptString.cItemTipAC, item_define.mAC, 0, item_define.mACMax, item.mAddAC, item.mUpdAC, color));
		info = tip_join(info, cmp
			? tip_make_equip_contrastColor(PromptString.cItemTipMAC, item_define.mMAC, 0, item_define.mMACMax, item.mAddMAC, item.mUpdMAC, item_contrast.mMACMax, color)
			: tip_make_equip_base_base(PromptString.cItemTipMAC, item_define.mMAC, 0, item_define.mMACMax, item.mAddMAC, item.mUpdMAC, color));

		info = tip_join(info, tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.cItemTipAcc, item_define.mAccuracy, 0));
		info = tip_join(info, tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.cItemTipDodge, item_define.mDodge, 0));
		info = tip_join(info, tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.cItemCriteRate, item_define.mCritRate / 100f, 0, "%"));
		info = tip_join(info, tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.mCritValue, item_define.mCritValue, 0));
		return info;
	}

	/// <summary>
	/// One extra-attribute line, "+5 domain" style as the upgrade lines; 0 or less gives "".
	/// </summary>
	private string tip_make_equip_jiping_base(string domain, int _value)
	{
		string value = string.Empty;
		if (_value > 0)
		{
			value = makespan("i_domain_base", domain + ": ") + makespan("i_value_add", "+" + _value);
		}
		return value;
	}

	/// <summary>
	/// Artifact line for definitions listed in InterItemDef.shenqi; others give "".
	/// </summary>
	private string tip_make_equip_ShenQi(InterItemDef item_define)
	{
		if (!InterItemDef.shenqi.ContainsKey(item_define.mTypeID))
		{
			return string.Empty;
		}
		Dictionary<string, int> shenqi = InterItemDef.shenqi[item_define.mTypeID] as Dictionary<string, int>;
		if (shenqi == null || !shenqi.ContainsKey("level"))
		{
			return string.Empty;
		}
		return makespan("i_title_upgrade", "神器属性") + "<br>" + makespan("i_domain_base", "神器等级: ") + makespan("i_value_base", shenqi["level"].ToString());
	}

	/// <summary>
	/// Suit section from the server's suit sets (mSuitSetDesp): the set name with worn/total
	/// pieces, one line per bonus tier (active tiers highlighted), then the set's description from
	/// PromptString.mSuitDesp if any. Items in no set give "".
	/// </summary>
	private string tip_make_equip_suit(InterItemDef item_define, int targetID)
	{
		string tip = string.Empty;
		foreach (KeyValuePair<int, object> kvp in mSuitSetDesp)
		{
			Dictionary<string, object> suit = kvp.Value as Dictionary<string, object>;
			if (suit == null || !suit.ContainsKey("equipIDList"))
			{
				continue;
			}
			List<int> ids = suit["equipIDList"] as List<int>;
			if (ids == null || !ids.Contains(item_define.mTypeID))
			{
				continue;
			}
			int have = tip_count_suit_pieces(ids, targetID);
			tip = makespan("i_title_plus_succ", suit["name"] + " (" + have + "/" + suit["iAllSetNum"] + ")");
			List<Dictionary<string, object>> tiers = suit["paramlist"] as List<Dictionary<string, object>>;
			if (tiers != null)
			{
				foreach (Dictionary<string, object> tier in tiers)
				{
					int need = (int)tier["suitNum"];
					string line = "[" + need + "件] " + tip_suit_attribs((string)tier["strAttribs"], tier["iValue"] as List<int>);
					tip += "<br>" + makespan(have >= need ? "i_title_plus_succ" : "i_title_plus_fail", line);
				}
			}
			string desp;
			if (PromptString.mSuitDesp.TryGetValue(kvp.Key, out desp))
			{
				tip += "<br>" + makespan("i_desp", desp);
			}
			break;
		}
		return tip;
	}

	/// <summary>
	/// Strengthen line for an equipped item: value in the given colour, the upgrade bonus in
	/// orange as "(+n)". A total of 0 or less gives "".
	/// </summary>
	private string tip_make_equipment_base_adv(string useColor, string domain, int _value, int _add, string unit = "", int plus = 0, int washadd = 0)
	{
		string tip = string.Empty;
		if ((_value + _add) > 0)
		{
			tip = makespan(useColor, domain + ": ");
			tip += makespan(useColor, "+" + _value + unit);
			if (_add > 0)
			{
				tip += makespan("f29e0e", "(+" + _add + unit + ")");
			}
			if (plus > 0 || washadd > 0)
			{
				tip += makespan("i_value_add", "(+" + (plus + washadd) + unit + ")");
			}
		}
		return tip;
	}

	// Appends a line, with "<br>" only between lines.
	private static string tip_join(string info, string line)
	{
		if (line.Length == 0)
		{
			return info;
		}
		if (info.Length > 0)
		{
			info += "<br>";
		}
		return info + line;
	}

	// Counts the worn pieces (negative slot keys) of a set on the main character (-1 or its id)
	// or on a mini ghost of the map.
	private int tip_count_suit_pieces(List<int> ids, int targetID)
	{
		Dictionary<object, object> items = null;
		if (targetID == -1 || targetID == mMainCharacter.mID)
		{
			items = mMainCharacter.mItems;
		}
		else
		{
			lock (mMap.mMiniGhosts)
			{
				if (mMap.mMiniGhosts.ContainsKey((uint)targetID))
				{
					items = mMap.mMiniGhosts[(uint)targetID].mInfoItems;
				}
			}
		}
		if (items == null)
		{
			return 0;
		}
		int count = 0;
		lock (items)
		{
			foreach (KeyValuePair<object, object> kvp in items)
			{
				InterItem worn = kvp.Value as InterItem;
				if (kvp.Key is int && (int)kvp.Key < 0 && worn != null && ids.Contains(worn.mTypeID))
				{
					count++;
				}
			}
		}
		return count;
	}

	// Turns "dc:mdc" with values [5, 10] into "物理攻击+5 物理攻击上限+10".
	private string tip_suit_attribs(string attribs, List<int> values)
	{
		string text = string.Empty;
		if (attribs == null || values == null)
		{
			return text;
		}
		string[] keys = attribs.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
		for (int j = 0; j < keys.Length && j < values.Count; j++)
		{
			string label = keys[j];
			switch (keys[j])
			{
				case "dc": label = PromptString.cItemTipDC; break;
				case "mdc": label = PromptString.cItemTipMaxDC; break;
				case "mc": label = PromptString.cItemTipMC; break;
				case "mmc": label = PromptString.cItemTipMaxMC; break;
				case "sc": label = PromptString.cItemTipSC; break;
				case "msc": label = PromptString.cItemTipMaxSC; break;
				case "ac": label = PromptString.cItemTipAC; break;
				case "acm": label = PromptString.cItemTipMaxAC; break;
				case "mac": label = PromptString.cItemTipMAC; break;
				case "macm": label = PromptString.cItemTipMaxMAC; break;
				case "hp": label = PromptString.cItemTipMaxHp; break;
			}
			if (text.Length > 0)
			{
				text += " ";
			}
			text += label + "+" + values[j];
		}
		return text;
	}
}
