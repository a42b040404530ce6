/*
 * Builds the rich-text tooltip for an equipment item as a set of named sections, with lines joined
 * by "<br>" and styled through makespan. ItemTipEquipment calls one helper per section, and each
 * helper returns an empty string when it has nothing to show, so callers can test Length instead
 * of checking for null. Plus-attribute blocks come from the entries of item_define.mPlusA, and
 * each entry's mNeedType (200 to 203) picks the condition that unlocks it. The same condition
 * chooses between "succ" and "fail" span styles in the text and decides whether
 * get_equip_plus_attr counts the entry's numbers. Per-slot strengthen bonuses are read from
 * mEquipWindow or mTargetEquipWindow together with a per-job strengthen table.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using InterMsg;
using AF;

public partial class InterClient : MonoBehaviour
{
	/// <summary>
	/// Collects the item's own extra stats, AC through MP, one line each, via
	/// tip_make_equip_jiping_base. Only non-empty lines are kept and joined with "&lt;br&gt;", so a
	/// stat with no value leaves no blank line. A title line is put in front only when at least one
	/// stat line exists, so an item with no extra stats returns an empty string and the caller can
	/// drop the section.
	/// </summary>
	private string tip_make_equip_jiping(InterMsg.InterItem item, InterMsg.InterItemDef item_define)
	{//装备基础属性即极品属性
		string ret_string = string.Empty;
		string detail_string = string.Empty;
		
		detail_string = tip_make_equip_jiping_base(PromptString.cItemTipMaxAC, item.mAddAC);
		if (detail_string.Length > 0)
		{
			if (ret_string.Length > 0)
			{
				ret_string += "<br>";
			}
			ret_string += detail_string;
		}
		
		detail_string = tip_make_equip_jiping_base(PromptString.cItemTipMaxMAC, item.mAddMAC);
		if (detail_string.Length > 0)
		{
			if (ret_string.Length > 0)
			{
				ret_string += "<br>";
			}
			ret_string += detail_string;
		}

		detail_string = tip_make_equip_jiping_base(PromptString.cItemTipMaxDC, item.mAddDC);
		if (detail_string.Length > 0)
		{
			if (ret_string.Length > 0)
			{
				ret_string += "<br>";
			}
			ret_string += detail_string;
		}

		detail_string = tip_make_equip_jiping_base(PromptString.cItemTipMaxMC, item.mAddMC);
		if (detail_string.Length > 0)
		{
			if (ret_string.Length > 0)
			{
				ret_string += "<br>";
			}
			ret_string += detail_string;
		}
		
		detail_string = tip_make_equip_jiping_base(PromptString.cItemTipMaxSC, item.mAddSC);
		if (detail_string.Length > 0)
		{
			if (ret_string.Length > 0)
			{
				ret_string += "<br>";
			}
			ret_string += detail_string;
		}
        // The HP and MP labels are passed as literal strings, while the other five labels come
        // from PromptString constants.
        detail_string = tip_make_equip_jiping_base("最大生命值", item.mAddHp);
		if (detail_string.Length > 0)
		{
			if (ret_string.Length > 0)
			{
				ret_string += "<br>";
			}
			ret_string += detail_string;
		}
        detail_string = tip_make_equip_jiping_base("最大魔法值", item.mAddMp);
		if (detail_string.Length > 0)
		{
			if (ret_string.Length > 0)
			{
				ret_string += "<br>";
			}
			ret_string += detail_string;
		}

		// The title is added at the end, after the join, so it is never separated from the first
		// stat by an extra "<br>".
		if (ret_string.Length > 0)
		{
			ret_string = makespan("i_title_jiping", PromptString.cItemTipAddProp) + "<br>" + ret_string;
		}
		return ret_string;
	}

	/// <summary>
	/// Returns an empty string for zero or negative values. Otherwise, for example, _value 3 with
	/// domain "X" gives one i_value_upgrade span holding "+3 X".
	/// </summary>
	private string tip_make_equip_upgrade_base(string domain, int _value)
	{//强化强化属性
		string value = string.Empty;

		if (_value > 0)
		{
			value = makespan("i_value_upgrade", "+" + _value + " " + domain);
		}
		return value;
	}

	/// <summary>
	/// Single-value plus line: need_ok equal to 1 selects the succ styles and any other value
	/// selects the fail styles. For example, domain "L", value 2, need_ok 0 and unit "" give a
	/// fail-styled "L:" followed by a fail-styled "2". Values of zero or below return empty, so the
	/// caller emits no line.
	/// </summary>
	private string tip_make_equip_plus_attr(string domain, int _value, int need_ok, string unit="")
	{//极品属性
		string value = string.Empty;
		
		if (_value > 0)
		{
			if (need_ok == 1)
			{
				value = makespan("i_domain_plus_succ", domain + ":") + makespan("i_value_plus_succ", _value + unit);
			}
			else
			{
				value = makespan("i_domain_plus_fail", domain + ":") + makespan("i_value_plus_fail", _value + unit);
			}
		}
		
		return value;
	}

	/// <summary>
	/// Range form of the plus line: it prints "value1-value2" plus the unit, and no colon is
	/// appended to domain. The line is skipped only when both ends are zero, so (0, 5) still prints
	/// "0-5".
	/// </summary>
	public string tip_make_equip_plus_attr2(string domain, int value1, int value2, int need_ok, string unit="")
	{//极品属性
		string value = string.Empty;
		// The double negative means "at least one end is non-zero". Negative values also pass this
		// test and are printed.
		if (false == (0 == value1 && 0 == value2))
		{
			if (need_ok == 1)
			{
				value = makespan("i_domain_plus_succ", domain) + makespan("i_value_plus_succ", value1 + "-" + value2 + unit);
			}
			else
			{
				value = makespan("i_domain_plus_fail", domain) + makespan("i_value_plus_fail", value1 + "-" + value2 + unit);
			}
		}
		
		return value;
	}

	/// <summary>
	/// Builds one plus-definition block for need types other than 200, which
	/// tip_make_equip_plus_all sends to tip_make_upgrade_activate instead. The switch sets need_ok
	/// and a coloured prefix tag. Each non-zero attribute then becomes its own line, starting with
	/// "&lt;br&gt;" and repeating the tag. Because every line starts with "&lt;br&gt;", blocks from
	/// consecutive entries can be concatenated directly.
	/// </summary>
	private string tip_make_equip_plus_one(InterMsg.InterItem item, InterMsg.InterItemDef item_define, InterMsg.InterItemPlusDef ipd)
	{
		string ret_string = string.Empty;
		int need_ok = 0;
		string type_string = string.Empty;
		string real_string = string.Empty;
		
		// Cases 201 to 203 test the same conditions as is_equip_plus_attr_open, so the colour
		// shown here agrees with whether get_equip_plus_attr counts the entry. Type 200 and
		// unknown types leave need_ok at 0 and the prefix empty, so their attributes appear in
		// fail style with no tag.
		switch (ipd.mNeedType)
		{
			case 200: break;
			case 201:
				if (0 != (item.mItemFlags & 8))
				{
					need_ok = 1;
					type_string = "( " + "鉴定" + " ) ";
					real_string += makespan("i_title_plus_succ", type_string);
				}
				else
				{
					type_string = "(未鉴定) ";
					real_string += makespan("i_title_plus_fail", type_string);
				}
				break;
			case 202:
				type_string = "(极品+" + ipd.mNeedParam1 + ") ";
				// Only the five combat extras are summed, not HP or MP. For example, mAddAC 1 plus
				// mAddDC 2 with the others at 0 gives 3, which meets mNeedParam1 3 and marks the
				// block as succeeded.
				if ((item.mAddAC+item.mAddMAC+item.mAddDC+item.mAddMC+item.mAddSC) >= ipd.mNeedParam1)
				{
					need_ok = 1;
					real_string += makespan("i_title_plus_succ", type_string);
				}
				else
				{
					real_string += makespan("i_title_plus_fail", type_string);
				}
				break;
			case 203:
				type_string = "(等级 " + ipd.mNeedParam1 + ") ";
				// The comparison uses mMainCharacter's level rather than anything on the item, so
				// the same item can show different colours for characters of different levels.
				if (mMainCharacter.mLevel >= ipd.mNeedParam1)
				{
					need_ok = 1;
					real_string += makespan("i_title_plus_succ", type_string);
				}
				else
				{
					real_string += makespan("i_title_plus_fail", type_string);
				}
				break;
			default:
				break;
		}

		string detail_string = string.Empty;
		
		detail_string = tip_make_equip_plus_attr2(PromptString.cItemTipAC, ipd.mAC, ipd.mACMax, need_ok);
		if (detail_string.Length > 0)
		{
			ret_string += "<br>" + real_string + detail_string;
		}
		
		detail_string = tip_make_equip_plus_attr2(PromptString.cItemTipMAC, ipd.mMAC, ipd.mMACMax, need_ok);
		if (detail_string.Length > 0)
		{
			ret_string += "<br>" + real_string + detail_string;
		}
		
		detail_string = tip_make_equip_plus_attr2(PromptString.cItemTipDC, ipd.mDC, ipd.mDCMax, need_ok);
		if (detail_string.Length > 0)
		{
			ret_string += "<br>" + real_string + detail_string;
		}
		
		detail_string = tip_make_equip_plus_attr2(PromptString.cItemTipMC, ipd.mMC, ipd.mMCMax, need_ok);
		if (detail_string.Length > 0)
		{
			ret_string += "<br>" + real_string + detail_string;
		}
		
		detail_string = tip_make_equip_plus_attr2(PromptString.cItemTipSC, ipd.mSC, ipd.mSCMax, need_ok);
		if (detail_string.Length > 0)
		{
			ret_string += "<br>" + real_string + detail_string;
		}

		detail_string = tip_make_equip_plus_attr(PromptString.cItemTipLuck, ipd.mLuck, need_ok);
		if (detail_string.Length > 0)
		{
			ret_string += "<br>" + real_string + detail_string;
		}
		
		detail_string = tip_make_equip_plus_attr(PromptString.cItemTipUnluck, ipd.mCurse, need_ok);
		if (detail_string.Length > 0)
		{
			ret_string += "<br>" + real_string + detail_string;
		}

		detail_string = tip_make_equip_plus_attr(PromptString.cItemTipAcc, ipd.Accuracy, need_ok);
		if (detail_string.Length > 0)
		{
			ret_string += "<br>" + real_string + detail_string;
		}

		detail_string = tip_make_equip_plus_attr(PromptString.cItemTipDodge, ipd.Dodge, need_ok);
		if (detail_string.Length > 0)
		{
			ret_string += "<br>" + real_string + detail_string;
		}

		// AntiMagic is shown as a percentage of mMaxMagicAnti. The float cast stops integer
		// division from truncating to 0, and the final int cast truncates: AntiMagic 1 with a
		// maximum of 3 shows "33%".
		detail_string = tip_make_equip_plus_attr(PromptString.cItemTipMDodge, (int)((float)ipd.AntiMagic / mMaxMagicAnti * 100), need_ok, "%");
		if (detail_string.Length > 0)
		{
			ret_string += "<br>" + real_string + detail_string;
		}
        // AntiPosion is scaled by 10 for display, so a stored 3 shows as "30%".
        detail_string = tip_make_equip_plus_attr(PromptString.cItemTipPosionDodge, (int)((float)ipd.AntiPosion * 10), need_ok,"%");
		if(detail_string.Length > 0)
		{
			ret_string += "<br>" + real_string + detail_string;
		}
        detail_string = tip_make_equip_plus_attr(PromptString.cItemTipMaxHp, ipd.MaxHP, need_ok);
		if (detail_string.Length > 0)
		{
			ret_string += "<br>" + real_string + detail_string;
		}
        detail_string = tip_make_equip_plus_attr(PromptString.cItemTipMaxMp, ipd.MaxMP, need_ok);
		if (detail_string.Length > 0)
		{
			ret_string += "<br>" + real_string + detail_string;
		}
        // The percentage HP and MP bonuses reuse the flat HP and MP labels and differ from them
        // only by the "%" unit.
        detail_string = tip_make_equip_plus_attr(PromptString.cItemTipMaxHp, ipd.MaxHPPres, need_ok, "%");
		if (detail_string.Length > 0)
		{
			ret_string += "<br>" + real_string + detail_string;
		}
        detail_string = tip_make_equip_plus_attr(PromptString.cItemTipMaxMp, ipd.MaxMPPres, need_ok, "%");
		if (detail_string.Length > 0)
		{
			ret_string += "<br>" + real_string + detail_string;
		}
		return ret_string;
	}

	/// <summary>
	/// Decides whether one plus entry is active for this item. A null entry or an unknown need type
	/// counts as closed.
	/// </summary>
	private bool is_equip_plus_attr_open(InterMsg.InterItem item, InterMsg.InterItemDef item_define, InterMsg.InterItemPlusDef ipd)
	{
		if (null == ipd)
		{
			return false;
		}
		
		switch (ipd.mNeedType)
		{
			case 200:		
				// Type 200 compares the item's own mLevel with the threshold. For example, mLevel
				// 7 opens an entry with threshold 6 but not one with threshold 8.
				if (item.mLevel >= ipd.mNeedParam1)
				{
					return true;
				}
				return false;
			case 201:		
				// Type 201 opens once the item is identified, as marked by bit 8 of mItemFlags.
				if (0 != (item.mItemFlags & 8))
					return true;					
				return false;
			case 202:
				if ((item.mAddAC+item.mAddMAC+item.mAddDC+item.mAddMC+item.mAddSC) >= ipd.mNeedParam1)
				{
					return true;
				}
				return false;
			case 203:
				if (mMainCharacter.mLevel >= ipd.mNeedParam1)
				{
					return true;
				}
				return false;
			default:
				return false;
		}
	}

	/// <summary>
	/// Sums ipd.GetAttr(att) over every open entry of mPlusA, so only unlocked bonuses add to the
	/// total. A null definition, null entries and closed entries all contribute nothing, and the
	/// result is 0 when none are open.
	/// </summary>
	private int get_equip_plus_attr(InterMsg.InterItem item, InterMsg.InterItemDef item_define, string att)
	{//极品属性
		int value = 0;
		
		if (null != item_define)
		{
			foreach (var ipd in item_define.mPlusA)
			{
				if (null == ipd)
				{
					continue;
				}
				
				if (is_equip_plus_attr_open(item, item_define, ipd))
				{
					value += ipd.GetAttr(att);
				}
			}
		}
		
		return value;
	}

    /// <summary>
    /// Builds the strengthen-bonus section for an equipped item, which has a negative mPosition;
    /// any other item returns empty. target 0 uses the main character's job and mEquipWindow. Any
    /// other target is taken as the job code itself and reads mTargetEquipWindow. The job sets a
    /// base of 100, 200 or 300, and the slot adds an offset: job 101 with a helmet at -8 gives id
    /// 200 + 12 = 212.
    /// </summary>
    private string tip_make_equip_plus_all_AF(InterMsg.InterItem item, InterMsg.InterItemDef item_define, int Strengthenlevel, int target)
    {//强化属性
		if(item.mPosition < 0)
		{
			int id = 0;
			int nTotalJobCount = 0;
			int nJob = 100;//职业
			if(target == 0)
				nJob = mMainCharacter.mJob;
			else
				nJob = target;

			// Any job other than 100, 101 or 102 leaves the base at 0, and the switch further down
			// then returns empty.
			if(nJob == 100)
				nTotalJobCount = 100;
			else if(nJob == 101)
				nTotalJobCount = 200;
			else if(nJob == 102)
				nTotalJobCount = 300;

			if(item.mPosition == -4)//武器
				id = nTotalJobCount;
			else if(item.mPosition == -6)//衣服
				id = nTotalJobCount + 2;
			else if(item.mPosition == -8)//头盔
				id = nTotalJobCount + 12;
			else if(item.mPosition == -10)//手套
				id = nTotalJobCount + 3;
			else if(item.mPosition == -11)//手镯
				id = nTotalJobCount + 4;
			else if(item.mPosition == -12)//手镯
				id = nTotalJobCount + 5;
			else if(item.mPosition == -13)//护符
				id = nTotalJobCount + 6;
			else if(item.mPosition == -14)//鞋子
				id = nTotalJobCount + 1;
			else if(item.mPosition == -16)//戒指
				id = nTotalJobCount + 7;
			else if(item.mPosition == -18)//项链
				id = nTotalJobCount + 8;
            else if (item.mPosition == -20)//胸章
                id = nTotalJobCount + 9;
            else if (item.mPosition == -22)//腰带
                id = nTotalJobCount + 10;

			// Only the one needed entry is copied into a local dictionary, so the later reads do
			// not touch the shared window again. When target is 0, the lock covers only that
			// single read.
			Dictionary<object,object> EquipWindow = new Dictionary<object, object>();

			if(target == 0)
			{
				if(!mEquipWindow.ContainsKey(id))
					return string.Empty;
				lock(mEquipWindow)
				{
					EquipWindow[id] = mEquipWindow[id];
				}
			}
			else
			{
				// The target window can be null, and then the section is empty.
				if(mTargetEquipWindow == null)
					return string.Empty;
				if(!mTargetEquipWindow.ContainsKey(id))
					return string.Empty;
				EquipWindow[id] = mTargetEquipWindow[id];
			}
			// The strengthen table is chosen by job and indexed by the same slot id as the equip
			// window entry.
			Dictionary<int,int> Strengthen;
			switch (nJob)
			{
			case 100:
				Strengthen = SoldiersStrengthen[id];
				break;
			case 101:
				Strengthen = MasterStrengthen[id];
				break;
			case 102:
				Strengthen = PriestsStrengthen[id];
				break;
			default:
                return string.Empty;
			}
	
			string ret_string = string.Empty;
			
			string detail_string = string.Empty;
			
			// Each combat stat passes its min and max from the window entry, with a line added
			// only for non-empty results.
			detail_string = tip_make_equip_plus_LevelTip(PromptString.cItemTipAC, ((InterEquipWindow)EquipWindow[id]).mAddAC, ((InterEquipWindow)EquipWindow[id]).mAddACMax, Strengthenlevel,Strengthen);
			if (detail_string.Length > 0)
			{
				if (ret_string.Length > 0)
				{
					ret_string += "<br>";
				}
				ret_string += detail_string;
			}
			
			detail_string = tip_make_equip_plus_LevelTip(PromptString.cItemTipMAC, ((InterEquipWindow)EquipWindow[id]).mAddMAC, ((InterEquipWindow)EquipWindow[id]).mAddMACMax, Strengthenlevel,Strengthen);
			if (detail_string.Length > 0)
			{
				if (ret_string.Length > 0)
				{
					ret_string += "<br>";
				}
				ret_string += detail_string;
			}
			
			detail_string = tip_make_equip_plus_LevelTip(PromptString.cItemTipDC, ((InterEquipWindow)EquipWindow[id]).mAddDC, ((InterEquipWindow)EquipWindow[id]).mAddDCMax, Strengthenlevel,Strengthen);
			if (detail_string.Length > 0)
			{
				if (ret_string.Length > 0)
				{
					ret_string += "<br>";
				}
				ret_string += detail_string;
			}
			
			detail_string = tip_make_equip_plus_LevelTip(PromptString.cItemTipMC, ((InterEquipWindow)EquipWindow[id]).mAddMC, ((InterEquipWindow)EquipWindow[id]).mAddMCMax, Strengthenlevel,Strengthen);
			if (detail_string.Length > 0)
			{
				if (ret_string.Length > 0)
				{
					ret_string += "<br>";
				}
				ret_string += detail_string;
			}
			
			detail_string = tip_make_equip_plus_LevelTip(PromptString.cItemTipSC, ((InterEquipWindow)EquipWindow[id]).mAddSC, ((InterEquipWindow)EquipWindow[id]).mAddSCMax, Strengthenlevel,Strengthen);
			if (detail_string.Length > 0)
			{
				if (ret_string.Length > 0)
				{
					ret_string += "<br>";
				}
				ret_string += detail_string;
			}
            // HP and MP pass -1 as max, which tip_make_equip_plus_LevelTip treats as its
            // single-value form.
            detail_string = tip_make_equip_plus_LevelTip(PromptString.cItemTipMaxHp, ((InterEquipWindow)EquipWindow[id]).mAddHp, -1, Strengthenlevel, Strengthen);
			if (detail_string.Length > 0)
			{
				if (ret_string.Length > 0)
				{
					ret_string += "<br>";
				}
				ret_string += detail_string;
			}
			
            detail_string = tip_make_equip_plus_LevelTip(PromptString.cItemTipMaxMp, ((InterEquipWindow)EquipWindow[id]).mAddMp, -1, Strengthenlevel, Strengthen);
			if (detail_string.Length > 0)
			{
				if (ret_string.Length > 0)
				{
					ret_string += "<br>";
				}
				ret_string += detail_string;
			}
			return ret_string;
		}
		return string.Empty;
    }

    /// <summary>
    /// value is built only to test whether min or max is positive and is never part of the output.
    /// With max -1, as for HP and MP, a line appears only when min is above 0. The label gets a
    /// "最大" or "最小" prefix depending on whether min is 0. Then one line is emitted for each key of
    /// param, each key being a strengthen threshold mapped to a bonus, with the lines joined by
    /// "&lt;br&gt;".
    /// </summary>
    private string tip_make_equip_plus_LevelTip(string domain, int min, int max, int Strengthenlevel, Dictionary<int, int> param)
    {
        string ret_string = string.Empty;
        string value = string.Empty;
        if (min > 0 || max > 0)
        {
            value += makespan("i_value_base", min + "-");
            value += makespan("i_value_base", max + "");
        }
        if (value.Length == 0)
        {
            return value;
        }
        // The "生命上限" and "魔法上限" labels are replaced by fixed text. Any other label gets a prefix
        // and a full-width colon, and the lines below add another ":" after it.
        switch (domain)
        {
            case "生命上限":
                if (min == 0)
                {
                    domain = "最大物理防御：";
                }
                else domain = "最小物理防御：";
                break;
            case "魔法上限":
                if (min == 0)
                {
                    domain = "最大物理防御：";
                }
                else domain = "最小物理防御：";
                break;
            default:
                if(min == 0)
                    domain = "最大" + domain + "：";
                else domain = "最小" + domain + "：";
                break;
        }
        // Lines follow the dictionary's enumeration order. A threshold at or below Strengthenlevel
        // uses the i_name style. For example, with Strengthenlevel 4 and keys 3 and 6, key 3 is
        // styled i_name and key 6 in fail style.
        foreach (int i in param.Keys)
        {
            if (ret_string.Length > 0)
                ret_string += "<br>";
            if (Strengthenlevel >= i)
            {
				// The single-value form writes the bonus followed by "&". When min is 0 the line
				// reads min "+" bonus, and otherwise it reads bonus "+" max.
				if(max == -1)
					ret_string += makespan("i_name", "[强化+" + i.ToString() + "] " + domain + ":") + param[i] + "&";
				else if(min == 0)
					ret_string += makespan("i_name", "[强化+" + i.ToString() + "] " + domain + ":") + min +"+" + param[i];
				else
                	ret_string += makespan("i_name", "[强化+" + i.ToString() + "] " + domain + ":") + param[i] + "+" + max;
            }
            else
            {
				// In the locked branch the numbers sit inside the fail span, while in the reached
				// branch only the label is wrapped. The single-value form is the exception and
				// keeps the bonus outside the span.
				if(max == -1)
					ret_string += makespan("i_title_plus_fail", "[强化+" + i.ToString() + "] " + domain + ":") + param[i] + "&";
				else if(min == 0)
					ret_string += makespan("i_title_plus_fail", "[强化+" + i.ToString() + "] " + domain + ":" + min +"+" + param[i]);
				else
                	ret_string += makespan("i_title_plus_fail", "[强化+" + i.ToString() + "] " + domain + ":" + param[i] + "+" + min);
            }
        }
        return ret_string;
    }

	/// <summary>
	/// Sorts mPlusA in place on the definition object, so the new order persists for anything else
	/// that later reads item_define. It then concatenates each entry's block, each of which already
	/// starts with "&lt;br&gt;". Type 200 entries go to tip_make_upgrade_activate and all other
	/// entries go to tip_make_equip_plus_one.
	/// </summary>
	private string tip_make_equip_plus_all(InterMsg.InterItem item, InterMsg.InterItemDef item_define)
	{
		string ret_string = string.Empty;

		item_define.mPlusA.Sort();

		foreach (InterMsg.InterItemPlusDef ipd in item_define.mPlusA)
		{
			string detail_string;
			if (ipd.mNeedType == 200)
			{
				detail_string = tip_make_upgrade_activate(item, item_define, ipd);
			}
			else
			{
				detail_string = tip_make_equip_plus_one(item, item_define, ipd);
			}
			if (detail_string.Length > 0)
			{
				ret_string += detail_string;
			}
		}

		return ret_string;
	}

	/// <summary>
	/// Bands item.mLevel into 0-5, 6-7, 8-9 and 10 or more, and checks the entry's threshold
	/// against the band. isLevel decides whether the block appears at all. Traces: at mLevel 7,
	/// threshold 6 is shown as succeeded and 8 and 10 as failed. At mLevel 3, thresholds of 6 or
	/// more are shown as failed and lower thresholds are hidden. At mLevel 12, only thresholds 6, 8
	/// and 10 show. A negative mLevel matches no band and shows nothing.
	/// </summary>
	private string tip_make_upgrade_activate(InterMsg.InterItem item, InterMsg.InterItemDef item_define, InterMsg.InterItemPlusDef ipd)
	{
		string ret_string = string.Empty;
		int need_ok = 0;
		string type_string = string.Empty;
		string real_string = string.Empty;
		bool isLevel = false;
		string crite_string = string.Empty;

		// The crit text is added to the end of every attribute line of this block. It is wrapped
		// in the same success or failure style as the prefix, replacing the raw text.
		crite_string = "(暴击+" + ipd.mCriteRate + ")";
		type_string = "强化+" + ipd.mNeedParam1 + ":";
		if ((item.mLevel >= 0) && (item.mLevel < 6))
		{
			if (6 <= ipd.mNeedParam1)
			{
				real_string += makespan("i_title_plus_fail", type_string);
				crite_string = makespan("i_title_plus_fail", crite_string);
				isLevel = true;
			}
		}
		else if ((item.mLevel >= 6) && (item.mLevel < 8))
		{
			if (ipd.mNeedParam1 == 6)
			{
				real_string += makespan("i_title_plus_succ", type_string);
				crite_string = makespan("i_title_plus_succ", crite_string);
				need_ok = 1;
				isLevel = true;
			}
			// For mLevel 6 or 7, threshold 6 is never greater than mLevel, so this branch and the
			// succ branch above never both fire for the same entry.
			if (item.mLevel < ipd.mNeedParam1)
			{
				real_string += makespan("i_title_plus_fail", type_string);
				crite_string = makespan("i_title_plus_fail", crite_string);
				isLevel = true;
			}
		}
		else if ((item.mLevel >= 8) && (item.mLevel < 10))
		{
			if (ipd.mNeedParam1 == 6)
			{
				real_string += makespan("i_title_plus_succ", type_string);
				crite_string = makespan("i_title_plus_succ", crite_string);
				need_ok = 1;
				isLevel = true;
			}
			if (ipd.mNeedParam1 == 8)
			{
				real_string += makespan("i_title_plus_succ", type_string);
				crite_string = makespan("i_title_plus_succ", crite_string);
				need_ok = 1;
				isLevel = true;
			}
			if (item.mLevel < ipd.mNeedParam1)
			{
				real_string += makespan("i_title_plus_fail", type_string);
				crite_string = makespan("i_title_plus_fail", crite_string);
				isLevel = true;
			}
		}
		else if (item.mLevel >= 10)
		{
			if (ipd.mNeedParam1 == 6)
			{
				real_string += makespan("i_title_plus_succ", type_string);
				crite_string = makespan("i_title_plus_succ", crite_string);
				need_ok = 1;
				isLevel = true;
			}
			if (ipd.mNeedParam1 == 8)
			{
				real_string += makespan("i_title_plus_succ", type_string);
				crite_string = makespan("i_title_plus_succ", crite_string);
				need_ok = 1;
				isLevel = true;
			}
			if (ipd.mNeedParam1 == 10)
			{
				real_string += makespan("i_title_plus_succ", type_string);
				crite_string = makespan("i_title_plus_succ", crite_string);
				need_ok = 1;
				isLevel = true;
			}
		}
		
		// The attribute list matches tip_make_equip_plus_one, except that the range stats use the
		// Activate labels and every line carries crite_string.
		if (isLevel)
		{
			string detail_string = string.Empty;
			
			detail_string = tip_make_equip_plus_attr2(PromptString.cItemTipActivateAC, ipd.mAC, ipd.mACMax, need_ok);
			if (detail_string.Length > 0)
			{
				ret_string += "<br>" + real_string + detail_string + crite_string;
			}
			
			detail_string = tip_make_equip_plus_attr2(PromptString.cItemTipActivateMAC, ipd.mMAC, ipd.mMACMax, need_ok);
			if (detail_string.Length > 0)
			{
				ret_string += "<br>" + real_string + detail_string + crite_string;
			}
			
			detail_string = tip_make_equip_plus_attr2(PromptString.cItemTipActivateDC, ipd.mDC, ipd.mDCMax, need_ok);
			if (detail_string.Length > 0)
			{
				ret_string += "<br>" + real_string + detail_string + crite_string;
			}
			
			detail_string = tip_make_equip_plus_attr2(PromptString.cItemTipActivateMC, ipd.mMC, ipd.mMCMax, need_ok);
			if (detail_string.Length > 0)
			{
				ret_string += "<br>" + real_string + detail_string + crite_string;
			}
			
			detail_string = tip_make_equip_plus_attr2(PromptString.cItemTipActivateSC, ipd.mSC, ipd.mSCMax, need_ok);
			if (detail_string.Length > 0)
			{
				ret_string += "<br>" + real_string + detail_string + crite_string;
			}
			
			detail_string = tip_make_equip_plus_attr(PromptString.cItemTipLuck, ipd.mLuck, need_ok);
			if (detail_string.Length > 0)
			{
				ret_string += "<br>" + real_string + detail_string + crite_string;
			}
			
			detail_string = tip_make_equip_plus_attr(PromptString.cItemTipUnluck, ipd.mCurse, need_ok);
			if (detail_string.Length > 0)
			{
				ret_string += "<br>" + real_string + detail_string + crite_string;
			}

			detail_string = tip_make_equip_plus_attr(PromptString.cItemTipAcc, ipd.Accuracy, need_ok);
			if (detail_string.Length > 0)
			{
				ret_string += "<br>" + real_string + detail_string + crite_string;
			}

			detail_string = tip_make_equip_plus_attr(PromptString.cItemTipDodge, ipd.Dodge, need_ok);
			if (detail_string.Length > 0)
			{
				ret_string += "<br>" + real_string + detail_string + crite_string;
			}

			detail_string = tip_make_equip_plus_attr(PromptString.cItemTipMDodge, (int)((float)ipd.AntiMagic / mMaxMagicAnti * 100), need_ok, "%");
			if (detail_string.Length > 0)
			{
				ret_string += "<br>" + real_string + detail_string + crite_string;
			}
			detail_string = tip_make_equip_plus_attr(PromptString.cItemTipPosionDodge, (int)((float)ipd.AntiPosion * 10), need_ok, "%");
			if (detail_string.Length > 0)
			{
				ret_string += "<br>" + real_string + detail_string + crite_string;
			}
			detail_string = tip_make_equip_plus_attr(PromptString.cItemTipMaxHp, ipd.MaxHP, need_ok);
			if (detail_string.Length > 0)
			{
				ret_string += "<br>" + real_string + detail_string + crite_string;
			}
			detail_string = tip_make_equip_plus_attr(PromptString.cItemTipMaxMp, ipd.MaxMP, need_ok);
			if (detail_string.Length > 0)
			{
				ret_string += "<br>" + real_string + detail_string + crite_string;
			}
			detail_string = tip_make_equip_plus_attr(PromptString.cItemTipMaxHp, ipd.MaxHPPres, need_ok, "%");
			if (detail_string.Length > 0)
			{
				ret_string += "<br>" + real_string + detail_string + crite_string;
			}
			detail_string = tip_make_equip_plus_attr(PromptString.cItemTipMaxMp, ipd.MaxMPPres, need_ok, "%");
			if (detail_string.Length > 0)
			{
				ret_string += "<br>" + real_string + detail_string + crite_string;
			}
		}
		
		return ret_string;
	}

	/// <summary>
	/// Lists the strengthened stat increases mUpdAC to mUpdSC, joined by "&lt;br&gt;". The header
	/// appears only when there is at least one line and shows the remaining count as 10 -
	/// mUpgradeCount, so 3 upgrades show 7.
	/// </summary>
	private string tip_make_equip_upgrade(InterMsg.InterItem item, InterMsg.InterItemDef item_define)
	{//装备强化属性
		string ret_string = string.Empty;

		string detail_string = string.Empty;

		detail_string = tip_make_equip_upgrade_base(PromptString.cItemTipMaxAC, item.mUpdAC);
		if (detail_string.Length > 0)
		{
			if (ret_string.Length > 0)
			{
				ret_string += "<br>";
			}
			ret_string += detail_string;
		}
		
		detail_string = tip_make_equip_upgrade_base(PromptString.cItemTipMaxMAC, item.mUpdMAC);
		if (detail_string.Length > 0)
		{
			if (ret_string.Length > 0)
			{
				ret_string += "<br>";
			}
			ret_string += detail_string;
		}
		
		detail_string = tip_make_equip_upgrade_base(PromptString.cItemTipMaxDC, item.mUpdDC);
		if (detail_string.Length > 0)
		{
			if (ret_string.Length > 0)
			{
				ret_string += "<br>";
			}
			ret_string += detail_string;
		}
		
		detail_string = tip_make_equip_upgrade_base(PromptString.cItemTipMaxMC, item.mUpdMC);
		if (detail_string.Length > 0)
		{
			if (ret_string.Length > 0)
			{
				ret_string += "<br>";
			}
			ret_string += detail_string;
		}
		
		detail_string = tip_make_equip_upgrade_base(PromptString.cItemTipMaxSC, item.mUpdSC);
		if (detail_string.Length > 0)
		{
			if (ret_string.Length > 0)
			{
				ret_string += "<br>";
			}
			ret_string += detail_string;
		}

		if (ret_string.Length > 0)
		{
			ret_string = makespan("i_title_upgrade",PromptString.cItemTipUpdProp) + makespan("i_desp", "(剩余强化次数" + (10 - item.mUpgradeCount) + ")") + "<br>" + ret_string;
		}

		return ret_string;
	}

	// 暴击率
	private string tip_make_crite(InterMsg.InterItem item)
	{
		// Returns empty when mCritRate is 0 or below. Otherwise the label and the number are
		// concatenated with no separator.
		string ret_string = string.Empty;

		if (item.mCritRate > 0)
		{
			ret_string = makespan("i_title_upgrade", PromptString.cItemCriteRate + item.mCritRate);
		}

		return ret_string;
	}

	/// <summary>
	/// Returns the tooltip as a dictionary of sections. Name, Need, Power, Attribute, ShenQi, Suit,
	/// Wash and Desp are always present, though their values may be empty. UpgradeCount appears
	/// only when mUpgradeCount &gt; 0, and Strengthen only when strong is also true. Stone appears
	/// only for equipped items when ChangeColor is false, and SellPrice only when sell_price is
	/// true. Callers must check for the optional keys. Each key is added at most once, so Add never
	/// meets a duplicate.
	/// </summary>
	private Dictionary<string, string> ItemTipEquipment(InterMsg.InterItem item, InterMsg.InterItemDef item_define, InterMsg.InterItem item_Icontrast, InterMsg.InterItemDef item_contrast, bool ChangeColor, bool sell_price, bool strong, int targetID = -1)
	{
		Dictionary<string, string> AllTips = new Dictionary<string, string>();
		string TipString = string.Empty;
		string detail_string = string.Empty;
		
		TipString += tip_make_name(item, item_define);
		AllTips.Add("Name", TipString);
		
		// TipString is cleared before each section so that text from one section cannot leak into
		// the next.
		TipString = string.Empty;
		detail_string = tip_make_need(item, item_define, true);
		if (detail_string.Length > 0)
		{
			TipString += detail_string;
		}
		AllTips.Add("Need", TipString);
		
		TipString = string.Empty;
		//战斗力
		detail_string = tip_make_equip_ComatEffectiveness(item, item_define, item_Icontrast, item_contrast, ChangeColor);
		if (detail_string.Length > 0)
		{
			TipString += detail_string;
		}
		AllTips.Add("Power", TipString);
		
		TipString = string.Empty;
		// The upgrade count line is added only for upgraded items. Since Attribute appends onto
		// TipString, the reset after Add keeps the count out of the Attribute text.
		if(item.mUpgradeCount > 0)
		{
			TipString += makespan(PromptString.cColorEquipMentTips,"强化:                                         +" + item.mUpgradeCount);
		
			AllTips.Add("UpgradeCount", TipString);
			TipString = string.Empty;
		}
		detail_string = tip_make_equip_base(item, item_define, item_Icontrast, item_contrast, ChangeColor, targetID);
		if (detail_string.Length > 0)
		{
			// The base-attribute header is added only when that helper returns text.
			TipString += PromptString.cTipBaseAttribute + detail_string;
		}
		AllTips.Add("Attribute", TipString);
		
		TipString = string.Empty;
		detail_string = tip_make_equip_ShenQi(item_define);
		if (detail_string.Length > 0)
		{
			TipString += detail_string;
		}
		AllTips.Add("ShenQi", TipString);
		
		TipString = string.Empty;
		detail_string = tip_make_equip_suit(item_define, targetID);
		if (detail_string.Length > 0)
		{
			TipString += detail_string;
		}
		AllTips.Add("Suit", TipString);
		
		TipString = string.Empty;
		// Strengthen is built only on request and only for items upgraded at least once. Its reset
		// matters because Wash appends onto TipString next.
		if (strong && (item.mUpgradeCount > 0))//强化属性
		{
			detail_string = make_equipment_tips(item, item_define, targetID);
			if (detail_string.Length > 0)
			{
				TipString += PromptString.cTipEquipMent + detail_string;
			}
			AllTips.Add("Strengthen", TipString);
			TipString = string.Empty;
		}

		// Washed attributes apply to ordinary equipment, excluding magic, gem and YuanShen items.
		// The Wash key is still added, empty, for excluded items.
		if (InterMsg.InterItemDef.IsEquipment(item.mTypeID)
		&& !InterMsg.InterItemDef.IsMagicEquipment(item.mTypeID)
		&& !InterMsg.InterItemDef.IsGemStone(item.mTypeID)
		&& !InterMsg.InterItemDef.IsYuanShenEquip(item.mTypeID)
		)
		{//洗练属性
			detail_string = tip_make_wash_attribute(item, item_define);
			if (detail_string.Length > 0)
			{
				TipString += PromptString.cTipWash + detail_string;
			}
		}
		AllTips.Add("Wash", TipString);
		
		TipString = string.Empty;
		// When ChangeColor is true, or the item is not equipped, the Stone key is left out
		// entirely rather than added empty.
		if (item.mPosition < 0 && !ChangeColor)
		{
			// The gem check also excludes wing and medal items, which the Wash filter above
			// allows.
			if (InterMsg.InterItemDef.IsEquipment(item.mTypeID)
				&& !InterMsg.InterItemDef.IsMagicEquipment(item.mTypeID)
				&& !InterMsg.InterItemDef.IsGemStone(item.mTypeID)
				&& !InterMsg.InterItemDef.IsYuanShenEquip(item.mTypeID)
				&& !InterMsg.InterItemDef.IsWingEquip(item.mTypeID)
				&& !InterMsg.InterItemDef.IsMedalItems(item.mTypeID)
				)
			{//宝石镶嵌属性
				detail_string = tip_make_gem_star(item, item_define, targetID);
				if (detail_string.Length > 0)
				{
					TipString += PromptString.cTipGemInaly + detail_string;
				}
			}
			AllTips.Add("Stone", TipString);
			TipString = string.Empty;
		}
		
		// The sell price section is included only when the caller asks for it.
		if (sell_price)
		{
			detail_string = tip_make_sell_price(item, item_define);
			if (detail_string.Length > 0)
			{
				TipString += detail_string;
			}
			AllTips.Add("SellPrice", TipString);
			TipString = string.Empty;
		}
		// The description header is added only when the description text is non-empty, and Desp is
		// the last key added.
		detail_string = tip_make_desp(item_define);
		if (detail_string.Length > 0)
		{
			TipString += PromptString.cTipItemDescription + detail_string;
		}
		AllTips.Add("Desp", TipString);
		return AllTips;
	}

}
