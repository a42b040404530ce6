/*
 * Builds the text pieces of item tooltips: requirement lines, durability, validity time,
 * consumable effects, wash attributes, gem sockets and equipment stat lines. Each helper returns a
 * markup string made of [rrggbb]…[-] colour tags, "<br>" breaks and makespan spans keyed by a
 * style name. When nothing applies, a helper returns string.Empty, so callers can test Length or
 * IsNullOrEmpty. ItemTipDissipative assembles a consumable tooltip by calling tip_make_name,
 * tip_make_need (which calls tip_make_duration), tip_make_dissipative and, optionally,
 * tip_make_sell_price and tip_make_desp, and stores each result under a fixed key. Shared state
 * read here is the main character's levels, job and gem dictionary, the ghosts in mMap, and
 * mItemDesp2, which maps type IDs to definitions and is always read inside lock(mItemDesp2).
 */
using InterMsg;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

public partial class InterClient : MonoBehaviour
{

    /// <summary>
    /// Collects up to four segments into needContent: quality, level or yuanshen requirement,
    /// durability, and job. It then joins them, putting "_" before each one, so a non-empty result
    /// always starts with "_". For example, a quality segment Q and a job segment J give "_Q_J",
    /// and no segments give string.Empty.
    /// </summary>
    private string tip_make_need(InterItem interItem, InterItemDef item_define, bool addDuration)
    {
        string itemBaseInfo = string.Empty;
        List<string> needContent = new List<string>();

        // Only quality values 0 to 5 produce a segment; any other value leaves itemBaseInfo empty,
        // so the check below adds nothing.
        switch ((int)item_define.mQuality)
        {
            case 0:
                itemBaseInfo = itemBaseInfo + PromptString.cItemQuality + "[ffffff]普通[-]";
                break;
            case 1:
                itemBaseInfo = itemBaseInfo + PromptString.cItemQuality + "[00B1FF]优秀[-]";
                break;
            case 2:
                itemBaseInfo = itemBaseInfo + PromptString.cItemQuality + "[F100FF]卓越[-]";
                break;
            case 3:
                itemBaseInfo = itemBaseInfo + PromptString.cItemQuality + "[FFFA00]完美[-]";
                break;
            case 4:
                itemBaseInfo = itemBaseInfo + PromptString.cItemQuality + "[FF8400]史诗[-]";
                break;
            case 5:
                itemBaseInfo = itemBaseInfo + PromptString.cItemQuality + "[ff0000]传说[-]";
                break;
        }
        // itemBaseInfo is cleared after every Add, so each segment starts fresh and the join loop
        // at the end begins from an empty string.
        if (itemBaseInfo != string.Empty)
        {
            needContent.Add(itemBaseInfo);
            itemBaseInfo = string.Empty;
        }

        // Type IDs below 150000 or above 310000 are checked against character level and reborn
        // level; IDs from 150000 to 310000 inclusive are checked against yuanshenlevel instead.
        if (((item_define.mTypeID < 150000) || (item_define.mTypeID > 310000)))
        {
            // mNeedParam2 is the required reborn level and mNeedParam the required level. A reborn
            // level above the requirement passes whatever the level is. An equal reborn level
            // falls through to the level test. A lower one fails.
            if (this.mMainCharacter.mRebornLevel > item_define.mNeedParam2)
            {
                if (item_define.mNeedParam2 != 0)
                {
                    itemBaseInfo = itemBaseInfo + PromptString.cItemNeedLevel + this.makespan("i_need_ok", ("[" + item_define.mNeedParam2 + "转]" + item_define.mNeedParam.ToString()));
                }
                else
                {
                    itemBaseInfo = itemBaseInfo + PromptString.cItemNeedLevel + this.makespan("i_need_ok", item_define.mNeedParam.ToString());
                }
            }
            else if (this.mMainCharacter.mRebornLevel == item_define.mNeedParam2)
            {
                // Worked case: reborn 1 against need 1, with level 40 against need 50, fails and
                // produces an i_need_fail span holding "[1转]50".
                if (this.mMainCharacter.mLevel >= item_define.mNeedParam)
                {
                    if (item_define.mNeedParam2 != 0)
                    {
                        itemBaseInfo = itemBaseInfo + PromptString.cItemNeedLevel + this.makespan("i_need_ok", ("[" + item_define.mNeedParam2 + "转]" + item_define.mNeedParam.ToString()));
                    }
                    else
                    {
                        itemBaseInfo = itemBaseInfo + PromptString.cItemNeedLevel + this.makespan("i_need_ok", item_define.mNeedParam.ToString());
                    }
                }
                else
                {
                    if (item_define.mNeedParam2 != 0)
                    {
                        itemBaseInfo = itemBaseInfo + PromptString.cItemNeedLevel + this.makespan("i_need_fail", ("[" + item_define.mNeedParam2 + "转]" + item_define.mNeedParam.ToString()));
                    }
                    else
                    {
                        itemBaseInfo = itemBaseInfo + PromptString.cItemNeedLevel + this.makespan("i_need_fail", item_define.mNeedParam.ToString());
                    }
                }
            }
            else
            {
                // A reborn level below the requirement always fails, and the bracketed reborn
                // prefix is written without the zero test used in the other branches.
                itemBaseInfo = itemBaseInfo + PromptString.cItemNeedLevel + this.makespan("i_need_fail", ("[" + item_define.mNeedParam2 + "转]" + item_define.mNeedParam.ToString()));
            }

            // A zero level requirement drops the whole line, even when it was built above with a
            // reborn prefix.
            if (item_define.mNeedParam == 0)
            {
                itemBaseInfo = string.Empty;
            }
            if (itemBaseInfo != string.Empty)
            {
                needContent.Add(itemBaseInfo);
                itemBaseInfo = string.Empty;
            }
        }
        else
        {
            // When the yuanshen requirement is met, a zero requirement adds nothing. When it is
            // not met, the line is always shown in the fail style.
            if (item_define.mNeedParam <= this.mMainCharacter.yuanshenlevel)
            {
                if (item_define.mNeedParam != 0)
                {
                    itemBaseInfo = itemBaseInfo + PromptString.cItemNeedYuanshenLevel + this.makespan("i_need_ok", item_define.mNeedParam.ToString());
                    if (itemBaseInfo != string.Empty)
                    {
                        needContent.Add(itemBaseInfo);
                        itemBaseInfo = string.Empty;
                    }
                }
            }
            else
            {
                itemBaseInfo = itemBaseInfo + PromptString.cItemNeedYuanshenLevel + this.makespan("i_need_fail", item_define.mNeedParam.ToString());
                if (itemBaseInfo != string.Empty)
                {
                    needContent.Add(itemBaseInfo);
                    itemBaseInfo = string.Empty;
                }
            }
        }

        // Durability comes from tip_make_duration for a live item. With only a definition, it
        // shows full durability for non-gem items. For example, mDurationMax 4999 with integer
        // division gives 4999/1000+1 = 5, so the text reads 5/5. Gems with no item add no segment.
        if (addDuration)
        {
            if (interItem != null)
            {
                itemBaseInfo = this.tip_make_duration(interItem);
            }
            else if (!InterItemDef.IsGemStone(item_define.mTypeID))
            {
                itemBaseInfo = PromptString.cItemDura + ((item_define.mDurationMax / 1000) + 1) + "/" + ((item_define.mDurationMax / 1000) + 1);
            }
            if (itemBaseInfo != string.Empty)
            {
                needContent.Add(itemBaseInfo);
                itemBaseInfo = string.Empty;
            }
        }

        // Only mNeedType 100, 0x65 and 0x66 add a coloured job label; every other value adds no
        // job segment.
        switch (item_define.mNeedType)
        {
            case 100:
                itemBaseInfo = itemBaseInfo + PromptString.cItemNeedJob + "[ff0000]" + PromptString.cItemNeedDC + "[-]";
                break;
            case 0x65:
                itemBaseInfo = itemBaseInfo + PromptString.cItemNeedJob + "[00ffff]" + PromptString.cItemNeedMC + "[-]";
                break;
            case 0x66:
                itemBaseInfo = itemBaseInfo + PromptString.cItemNeedJob + "[00ff00]" + PromptString.cItemNeedSC + "[-]";
                break;
        }
        if (itemBaseInfo != string.Empty)
        {
            needContent.Add(itemBaseInfo);
            itemBaseInfo = string.Empty;
        }

        // Each segment is prefixed with "_"; the separator is what tells the consumer of the Need
        // value where one segment ends and the next begins.
        for (int i = 0; i < needContent.Count; i++)
        {
            itemBaseInfo = itemBaseInfo + "_" + needContent[i];
        }

        return itemBaseInfo;
    }

    /// <summary>
    /// Both numbers are the raw value divided by 1000 plus one. The division happens before the
    /// float conversion, so with integral fields 2500 becomes 3, not 3.5.
    /// </summary>
    private string tip_make_duration(InterItem item)
    {
        float num = (item.mDuration / 1000) + 1;
        float num2 = (item.mDuraMax / 1000) + 1;
        // Positive current durability shows current/max. A consumable with no durability left
        // shows max/max. Anything else shows the broken text in the fail style.
        if (item.mDuration > 0)
        {
            return this.makespan("i_duration", PromptString.cItemDura + num.ToString("0") + "/" + num2.ToString("0"));
        }
        if (InterItemDef.IsDissipative(item.mTypeID))
        {
            return this.makespan("i_duration", PromptString.cItemDura + num2.ToString("0") + "/" + num2.ToString("0"));
        }
        return this.makespan("i_need_fail", PromptString.cItemBreak);
    }

    /// <summary>
    /// mValidation 0 takes priority and shows the invalid label whatever the remaining time. A
    /// positive mRemainTime shows a countdown. Otherwise the result is empty, so the caller can
    /// leave the line out.
    /// </summary>
    private string tip_make_validation(InterItem item)
    {
        if ((item.mValidation == 0))
        {
            return this.makespan("i_invalidate", PromptString.cItemInvidation);
        }
        if (item.mRemainTime > 0)
        {
            return this.makespan("i_validate", this.GetRemainTime(item.mRemainTime));
        }
        return string.Empty;
    }

    /// <summary>
    /// Splits a count of seconds into days, hours, minutes and seconds by dividing and taking the
    /// remainder at each step. For example, 90061 gives 1 day, 1 hour, 1 minute and 1 second.
    /// </summary>
    private string GetRemainTime(int remainTime)
    {
        string str;
        int num = remainTime;
        int day = (int)(((double)num) / 86400.0);
        num = (int)(((double)num) % 86400.0);
        int hour = (int)(((double)num) / 3600.0);
        num = (int)(((double)num) % 3600.0);
        int minute = (int)(((double)num) / 60.0);
        num = (int)(((double)num) % 60.0);
        // The remainder keeps the sign of the dividend. A negative input therefore ends with
        // negative seconds and returns empty, unless it is a multiple of 60, which leaves 0
        // seconds.
        int second = num;
        if (num >= 0)
        {
            string str2 = PromptString.cMSCRemainTime;
            // Zero day, hour and minute parts are left out, while the seconds part is always
            // written; 90061 becomes the prefix + "1" day "1" hour "1" minute "01" second.
            if (day >= 1)
            {
                str2 = str2 + day + PromptString.cMSCDay;
            }
            if (hour >= 1)
            {
                str2 = str2 + hour + PromptString.cMSCHour;
            }
            if (minute >= 1)
            {
                str2 = str2 + minute + PromptString.cMSCMinite;
            }
            if (second >= 0)
            {
                str = second + PromptString.cMSCSecond;
                // Seconds from 0 to 9 get a leading "0", so 5 becomes "05".
                if (second <= 9)
                {
                    str2 = str2 + "0" + str;
                }
                else
                {
                    str2 = str2 + str;
                }
            }
            return str2;
        }
        return string.Empty;
    }
    /// <summary>
    /// Describes consumable effects from the definition alone, with no item instance, and chooses
    /// the text by SubType. The use count here is always mDurationMax. Subtypes 15 and 20 and any
    /// unlisted value return empty.
    /// </summary>
    private string tip_make_dissipative1(InterItemDef item_define)
    {

        string dissipative = string.Empty;

        switch (item_define.SubType)
        {
            case 1:
            case 2:
            case 7:
                // HP and MP lines are separated by "<br>" only when both are present.
                if (item_define.HPChange > 0)
                {
                    dissipative += makespan("i_domain_base", PromptString.cItemHPRevo) + makespan("i_value_base", item_define.HPChange.ToString());
                }
                if (item_define.MPChange > 0)
                {
                    if (dissipative.Length > 0)
                    {
                        dissipative += "<br>";
                    }
                    dissipative += makespan("i_domain_base", PromptString.cItemMPRevo) + makespan("i_value_base", item_define.MPChange.ToString());
                }

                // The use-count text is appended directly after any HP/MP text, with no "<br>"
                // before it, and only when mDurationMax is above 1.
                if (item_define.mDurationMax > 1)
                {
                    dissipative += makespan("i_domain_base", PromptString.cItemCanUse) + makespan("i_value_base", item_define.mDurationMax.ToString()) + makespan("i_domain_base", PromptString.cItemCi);
                }
                break;
            // Same layout as subtypes 1, 2 and 7, but using the K-suffixed HP/MP prompt strings.
            case 4:
            case 5:
            case 8:
                if (item_define.HPChange > 0)
                {
                    dissipative += makespan("i_domain_base", PromptString.cItemHPRevoK) + makespan("i_value_base", item_define.HPChange.ToString());
                }
                if (item_define.MPChange > 0)
                {
                    if (dissipative.Length > 0)
                    {
                        dissipative += "<br>";
                    }
                    dissipative += makespan("i_domain_base", PromptString.cItemMPRevoK) + makespan("i_value_base", item_define.MPChange.ToString());
                }

                if (item_define.mDurationMax > 1)
                {
                    dissipative += makespan("i_domain_base", PromptString.cItemCanUse) + makespan("i_value_base", item_define.mDurationMax.ToString()) + makespan("i_domain_base", PromptString.cItemCi);
                }
                break;
            case 9:    //item_define.ZipType   背包内道具的TypeID    item_define.ZipNumber  封包内道具数量
                // Looks up the definition of the contained item by ZipType inside
                // lock(mItemDesp2). An unknown ZipType adds no text at all. A known one shows the
                // contained item's name, then ZipNumber on a new line.
                lock (mItemDesp2)
                {
                    if (mItemDesp2.ContainsKey(item_define.ZipType))
                    {
                        InterItemDef item_define2 = mItemDesp2[item_define.ZipType];
                        dissipative += makespan("i_domain_base", PromptString.cItemTipContent) + makespan("i_value_base", item_define2.mName);
                        dissipative += "<br>" + makespan("i_domain_base", PromptString.cItemTipNumber) + makespan("i_value_base", item_define.ZipNumber.ToString());
                    }
                }
                break;
            case 10: //跳杀值
                // The drop value reuses HPChange as its number.
                dissipative += makespan("i_domain_base", PromptString.cItemTipDownPK) + makespan("i_value_base", item_define.HPChange.ToString());
                break;
            case 11:
                // mAC supplies the interval N in the "每 N" prefix of both lines, and mHpRecover
                // and mMpRecover supply the amounts.
                dissipative += makespan("i_domain_base", "每" + item_define.mAC + PromptString.cItemTipHPRevoPSec) + makespan("i_value_base", item_define.mHpRecover.ToString()) + makespan("i_domain_base", PromptString.cItemTipDian);
                dissipative += "<br>" + makespan("i_domain_base", "每" + item_define.mAC + PromptString.cItemTipMPRevoPSec) + makespan("i_value_base", item_define.mMpRecover.ToString()) + makespan("i_domain_base", PromptString.cItemTipDian);
                break;
            case 13:
                // mAC is reused here as a percentage, shown with a "%" suffix.
                dissipative += makespan("i_domain_base", PromptString.cItemTipAddProb) + makespan("i_value_base", item_define.mAC + "%");
                break;
            case 3:
            case 30:
                // Subtypes 3 and 30 show only the use count, and only when mDurationMax is above
                // 1.
                if (item_define.mDurationMax > 1)
                    dissipative += makespan("i_domain_base", PromptString.cItemCanUse) + makespan("i_value_base", item_define.mDurationMax.ToString()) + makespan("i_domain_base", PromptString.cItemCi);
                break;
        }
        return dissipative;
    }


    /// <summary>
    /// Instance version of tip_make_dissipative1. Where the item has durability left, it shows the
    /// uses remaining, taken from the item, in place of the definition's use count. It also handles
    /// subtype 20 and shows nothing for 15.
    /// </summary>
    private string tip_make_dissipative(InterItem item, InterItemDef item_define)
    {

        string dissipative = string.Empty;

        switch (item_define.SubType)
        {
            case 1:
            case 2:
            case 7:
                if (item_define.HPChange > 0)
                {
                    dissipative += makespan("i_domain_base", PromptString.cItemHPRevo) + makespan("i_value_base", item_define.HPChange.ToString());
                }
                if (item_define.MPChange > 0)
                {
                    if (dissipative.Length > 0)
                    {
                        dissipative += "<br>";
                    }
                    dissipative += makespan("i_domain_base", PromptString.cItemMPRevo) + makespan("i_value_base", item_define.MPChange.ToString());
                }

                // Remaining uses are the current mDuration plus a full mDuraMax for each further
                // item in the stack. For example, mDuration 3, mDuraMax 5 and mZipNum 4 give 3 +
                // 5*3 = 18. An mDuration of exactly 1 matches neither branch, so no count is
                // shown.
                if (item.mDuration > 1)
                {
                    if (dissipative.Length > 0)
                    {
                        dissipative += "<br>";
                    }
                    dissipative += makespan("i_domain_base", PromptString.cItemStellUse) + makespan("i_value_base", (item.mDuration + (item.mDuraMax * (item.mZipNum - 1))).ToString()) + makespan("i_domain_base", PromptString.cItemCi);
                }
                else if (item.mDuration <= 0 && item_define.mDurationMax > 1)
                {
                    dissipative += makespan("i_domain_base", PromptString.cItemCanUse) + makespan("i_value_base", item_define.mDurationMax.ToString()) + makespan("i_domain_base", PromptString.cItemCi);
                }
                break;
            case 4:
            case 5:
            case 8:
                if (item_define.HPChange > 0)
                {
                    dissipative += makespan("i_domain_base", PromptString.cItemHPRevoK) + makespan("i_value_base", item_define.HPChange.ToString());
                }
                if (item_define.MPChange > 0)
                {
                    if (dissipative.Length > 0)
                    {
                        dissipative += "<br>";
                    }
                    dissipative += makespan("i_domain_base", PromptString.cItemMPRevoK) + makespan("i_value_base", item_define.MPChange.ToString());
                }

                // Same stack formula as subtypes 1, 2 and 7: current durability plus mDuraMax
                // times the other items in the stack.
                if (item.mDuration > 1)
                {
                    if (dissipative.Length > 0)
                        dissipative += "<br>";
                    dissipative += makespan("i_domain_base", PromptString.cItemStellUse) + makespan("i_value_base", (item.mDuration + (item.mDuraMax * (item.mZipNum - 1))).ToString()) + makespan("i_domain_base", PromptString.cItemCi);
                }
                else if (item.mDuration <= 0 && item_define.mDurationMax > 1)
                {
                    dissipative += makespan("i_domain_base", PromptString.cItemCanUse) + makespan("i_value_base", item_define.mDurationMax.ToString()) + makespan("i_domain_base", PromptString.cItemCi);
                }
                break;
            case 20:
                // Subtype 20 shows the item's current mDuration as the amount that can be
                // obtained, with no threshold, so 0 is shown too.
                dissipative += makespan("i_domain_base", PromptString.cItemCanGet) + makespan("i_value_base", item.mDuration.ToString());
                break;
            case 9: 
                // Same lookup as in tip_make_dissipative1: an unknown ZipType leaves the text
                // empty.
                lock (mItemDesp2)
                {
                    if (mItemDesp2.ContainsKey(item_define.ZipType))
                    {
                        InterItemDef item_define2 = mItemDesp2[item_define.ZipType];
                        dissipative += makespan("i_domain_base", PromptString.cItemTipContent) + makespan("i_value_base", item_define2.mName);
                        dissipative += "<br>" + makespan("i_domain_base", PromptString.cItemTipNumber) + makespan("i_value_base", item_define.ZipNumber.ToString());
                    }
                }
                break;
            case 10:
                dissipative += makespan("i_domain_base", PromptString.cItemTipDownPK) + makespan("i_value_base", item_define.HPChange.ToString());
                break;
            case 11:
                dissipative += makespan("i_domain_base", "每" + item_define.mAC + PromptString.cItemTipHPRevoPSec) + makespan("i_value_base", item_define.mHpRecover.ToString()) + makespan("i_domain_base", PromptString.cItemTipDian);
                dissipative += "<br>" + makespan("i_domain_base", "每" + item_define.mAC + PromptString.cItemTipMPRevoPSec) + makespan("i_value_base", item_define.mMpRecover.ToString()) + makespan("i_domain_base", PromptString.cItemTipDian);
                break;
            case 13:
                dissipative += makespan("i_domain_base", PromptString.cItemTipAddProb) + makespan("i_value_base", item_define.mAC + "%");
                break;
            case 15:
                break;
            case 3:
            case 30:
                // For subtypes 3 and 30, the remaining count is mDuration alone; the stack size is
                // not counted here.
                if (item.mDuration > 1)
                {
                    dissipative += makespan("i_domain_base", PromptString.cItemStellUse) + makespan("i_value_base", item.mDuration.ToString()) + makespan("i_domain_base", PromptString.cItemCi);
                }
                else if (item.mDuration <= 0 && item_define.mDurationMax > 1)
                {
                    dissipative += makespan("i_domain_base", PromptString.cItemCanUse) + makespan("i_value_base", item_define.mDurationMax.ToString()) + makespan("i_domain_base", PromptString.cItemCi);
                }
                break;
        }
        return dissipative;
    }


    /// <summary>
    /// Assembles a consumable tooltip as a dictionary. The keys Name, Need, Dissipative and Desp
    /// are always added, and SellPrice is added only when sell_price is true. Values may be empty
    /// strings, so a consumer can show fixed slots and skip the empty ones.
    /// </summary>
    private Dictionary<string, string> ItemTipDissipative(InterItem item, InterItemDef item_define, bool sell_price)
    {
        Dictionary<string, string> result = new Dictionary<string, string>();

        string itemBaseInfo = string.Empty;
        string tip_info = string.Empty;


        /**********物品的名称**********/
        itemBaseInfo = this.tip_make_name(item, item_define);
        result.Add("Name", itemBaseInfo);
        /**********物品的名称**********/


        /**********物品的品阶、等级、耐久、职业**********/
        itemBaseInfo = string.Empty;
        // addDuration is true, so the Need text includes the durability segment from
        // tip_make_duration or from the definition.
        tip_info = this.tip_make_need(item, item_define, true);
        if (tip_info.Length > 0)
        {
            itemBaseInfo = itemBaseInfo + tip_info;
        }
        /**********物品的品阶、等级、耐久、职业**********/
        result.Add("Need", itemBaseInfo);

        itemBaseInfo = string.Empty;
        tip_info = this.tip_make_dissipative(item, item_define);
        if (tip_info.Length > 0)
        {
            itemBaseInfo = itemBaseInfo + tip_info;
        }
        result.Add("Dissipative", itemBaseInfo);


        itemBaseInfo = string.Empty;
        // A non-empty sell price is put after two line breaks to set it apart from the effect text
        // above.
        if (sell_price)
        {
            tip_info = tip_make_sell_price(item, item_define);
            if (tip_info.Length > 0)
            {
                itemBaseInfo = itemBaseInfo + "<br><br>" + tip_info;
            }
            result.Add("SellPrice", itemBaseInfo);

            // itemBaseInfo is reset so the description does not inherit the price text; when
            // sell_price is false, it is already empty at this point.
            itemBaseInfo = string.Empty;
        }

        /**********物品描述**********/
        tip_info = this.tip_make_desp(item_define);
        // The description label is added only when tip_make_desp returns text, so an item with no
        // description gets an empty Desp value.
        if (tip_info.Length > 0)
        {
            itemBaseInfo = itemBaseInfo + PromptString.cTipItemDescription + tip_info;
        }

        result.Add("Desp", itemBaseInfo);
        /**********物品描述**********/


        return result;
    }

    /// <summary>
    /// Builds an image tag whose file name includes mLevel, for example level 3 selects the image
    /// numbered 3. A level of 0 or below gives empty, so no span is produced.
    /// </summary>
    private string tip_make_upgrade_star(InterItem item)
    {
        string tip_info = string.Empty;
        if (item.mLevel > 0)
        {
            tip_info = "<img src='http://res.example/Res/data/u/diamond" + item.mLevel +
                       ".png' vspace='1' hspace='1' width='121' height='14' />";
        }

        if (tip_info.Length > 0)
        {
            return this.makespan("i_upgrade_star", tip_info);
        }
        return string.Empty;
    }

    /// <summary>
    /// 生成洗练属性的文本
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    private string tip_make_wash_attribute(InterItem item, InterItemDef interItemDef)
    {
        // Renders up to four wash slots in order. Each non-empty slot except the fourth ends with
        // "<br>". Empty slots are skipped, so the remaining lines close up.
        string tip_info = string.Empty;
        string wash_info = string.Empty;

        wash_info = this.tip_make_wash_attribute_impl(item.mWashPrayAdd1, item.mWashPrayflags1);
        if (!string.IsNullOrEmpty(wash_info))
        {
            tip_info += wash_info + "<br>";
        }


        wash_info = this.tip_make_wash_attribute_impl(item.mWashPrayAdd2, item.mWashPrayflags2);
        if (!string.IsNullOrEmpty(wash_info))
        {
            tip_info += wash_info + "<br>";
        }

        wash_info = this.tip_make_wash_attribute_impl(item.mWashPrayAdd3, item.mWashPrayflags3);
        if (!string.IsNullOrEmpty(wash_info))
        {
            tip_info += wash_info + "<br>";

        }

        wash_info = this.tip_make_wash_attribute_impl(item.mWashPrayAdd4, item.mWashPrayflags4);
        if (!string.IsNullOrEmpty(wash_info))
        {
            tip_info += wash_info;

        }

        // When no slot has a value and the definition allows washing (mCanPray > 0), a single
        // yellow placeholder line is shown instead.
        if (string.IsNullOrEmpty(tip_info))
        {
            if (interItemDef.mCanPray > 0)
            {
                tip_info += "[ffff00]？随机属性        未洗炼[-]" + "<br>";
            }
        }

        return tip_info;
    }

    /// <summary>
    /// 洗练属性的实现
    /// </summary>
    /// <param name="add"></param>
    /// <param name="flags"></param>
    /// <returns></returns>
    private string tip_make_wash_attribute_impl(int add, int flags)
    {
        // flags packs two numbers. star = flags / 100 must be a key of mWashNameDic, otherwise the
        // indexer throws. attr = flags % 100 is the number shown in the bracket. For example,
        // flags 1205 gives star 12 and attr 5. flags 0 means an empty slot.
        if (flags == 0)
        {
            return string.Empty;
        }
        string tip_info = string.Empty;

        int star = flags / 100;
        int attr = flags % 100;

        string strAttr = mWashNameDic[star];
        // The name is padded with full-width spaces to seven characters so the value columns line
        // up; a name of seven or more characters gets no padding.
        int len1 = 7 - strAttr.Length;
        for (int i = 0; i < len1; ++i)
        {
            strAttr += "　";
        }

        string strValue = string.Empty;
        // Key 12 stores its value in hundredths and shows it as a percentage, for example add 250
        // becomes "2.50%"; other keys show the raw integer.
        if (star == 12)
        {
            strValue = (add / 100f).ToString("#0.00") + "%";
        }
        else
        {
            strValue = add.ToString();
        }

        // The value is padded with ASCII spaces to six characters; longer values are left as they
        // are.
        len1 = 6 - strValue.Length;
        for (int i = 0; i < len1; ++i)
        {
            strValue += " ";
        }



        string strAttrStar = string.Empty;
        // A single-digit attr is padded inside the bracket, as in "[ 5 星] ", so it has the same
        // width as a two-digit "[12星] ".
        if (attr > 9)
        {
            strAttrStar = "[87ba55][" + attr + "星] ";
        }
        else
        {
            strAttrStar = "[87ba55][ " + attr + " 星] ";
        }

        tip_info = tip_info + strAttrStar + strAttr + "+" + strValue;
        return tip_info;
    }


    /// <summary>
    /// 生成宝石属性文本
    /// target == -1   是自已
    ///        == -2   显示的是拍卖前查看，tipitem里的宝石值
    ///        >  0    显示别人装备上宝石的值
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    private string tip_make_gem_star(InterItem item, InterItemDef interItemDef, int targetID = -1)
    {
        // Produces the gem socket lines for an equipment tooltip. With an item, gem IDs come from
        // one of three places: the item's own mStone fields when targetID is -2, the main
        // character's mEquipGemInfoDic when targetID is -1 or the main character's ID, or a
        // ghost's dictionary otherwise. With no item, it lists empty sockets from the definition's
        // mHoldType.
        string tip_info = string.Empty;
        string strName = string.Empty;
        int itemTypeId = -1;
        string strBlank = "           ";

        if (item != null)
        {
            int equipPos = item.mPosition;
            // The dictionary key starts as the negated position. For the main character with a
            // positive position, the position is replaced by the slot derived from the type ID,
            // and job*100 is then added; job 2 and slot 5 give 200 - 5 = 195. For -2 the key is
            // not adjusted.
            int equipItemKey = equipPos * -1;


            //转换成带职业误差的位置相减后的key值
            if (targetID == mMainCharacter.mID || targetID == -1)
            {
                if (equipPos > 0)
                {
                    equipItemKey = InterItemDef.GetEquipPosition(item.mTypeID) * -1;
                }
                equipItemKey = mMainCharacter.mJob * 100 + equipItemKey;
            }
            else if (targetID == -2)
            {

            }
            else
            {
                // A ghost's key uses that ghost's mGhostJob in the same job*100 + key form, so the
                // lookup key matches how that ghost's gem dictionary is keyed.
                equipItemKey = mMap.mMiniGhosts[(uint)targetID].mGhostJob * 100 + equipItemKey;
            }

            // A fresh EquipGemInfo stands in when no dictionary entry matches the key; for -2 it
            // is filled from the four stone fields instead.
            EquipGemInfo equipGemInfo = new EquipGemInfo();
            if (targetID == -2)
            {
                equipGemInfo.mHoldItemIds[0] = item.mStone1;
                equipGemInfo.mHoldItemIds[1] = item.mStone2;
                equipGemInfo.mHoldItemIds[2] = item.mStone3;
                equipGemInfo.mHoldItemIds[3] = item.mStone4;
            }
            else if (targetID == mMainCharacter.mID || targetID == -1)
            {
                if (mMainCharacter.mEquipGemInfoDic.ContainsKey(equipItemKey))
                {
                    equipGemInfo = mMainCharacter.mEquipGemInfoDic[equipItemKey];
                }
            }
            else
            {
                if (mMap.mMiniGhosts[(uint)targetID].mEquipGemInfoDic.ContainsKey(equipItemKey))
                {
                    equipGemInfo = mMap.mMiniGhosts[(uint)targetID].mEquipGemInfoDic[equipItemKey];
                }
            }

            //有镶嵌
            if (equipGemInfo.GetGem(0) >= 0 || equipGemInfo.GetGem(1) >= 0 || equipGemInfo.GetGem(2) >= 0 || equipGemInfo.GetGem(3) >= 0)
            {
                List<int> newhold = new List<int>();  //显示装备时动态孔列表
                newhold.Add(equipGemInfo.GetGem(0));
                newhold.Add(equipGemInfo.GetGem(1));
                newhold.Add(equipGemInfo.GetGem(2));
                newhold.Add(equipGemInfo.GetGem(3));

                lock (mItemDesp2)
                {
                    for (int i = 0; i < newhold.Count; i++)
                    {
                        if (newhold[i] == 0)
                        {
                            // An empty socket line ends with one break if it is the last socket
                            // and two breaks otherwise, which keeps the spacing equal to that of a
                            // filled socket.
                            if (i == newhold.Count - 1)
                            {
                                tip_info = tip_info + strBlank + PromptString.cItemNullGemStone + "<br>";
                            }
                            else
                            {
                                tip_info = tip_info + strBlank + PromptString.cItemNullGemStone + "<br><br>";
                            }
                        }
                        else
                        {
                            if (mItemDesp2.ContainsKey(newhold[i]))
                            {
                                InterItemDef newItemDef = mItemDesp2[newhold[i]];

                                if (InterItemDef.IsGemStone(newItemDef.mTypeID))
                                {
                                    //宝石名（已镶嵌）
                                    strName = newItemDef.mName;


                                    //宝石等级
                                    int gemValue = newItemDef.mTypeID % 100 + 1;
                                    string strGemLevel = string.Empty;
                                    if (gemValue > 9)
                                    {
                                        strGemLevel = strBlank + "[" + gemValue + "级] ";
                                    }
                                    else
                                    {
                                        strGemLevel = strBlank + "[ " + gemValue + " 级] ";
                                    }


                                    // nLevel is (mDurationMax - 1) / 1000, used as a ratio that
                                    // scales the equipment definition's stat; with gem
                                    // mDurationMax 201 and equipment mMaxHp 500, the result is
                                    // (int)(500 * 0.2) = +100. The cast truncates.
                                    float nLevel = ((float)(newItemDef.mDurationMax - 1)) / ((float)1000);
                                    // modifyType = SubType - 100 selects the stat: 0 gives max HP
                                    // and MP on two lines, and 1 to 5 give the AC, MAC, DC, MC and
                                    // SC ranges. Other values, or nLevel of 0 or below, add no
                                    // stat text, but the breaks that follow are still added.
                                    int modifyType = newItemDef.SubType - 100;
                                    if (nLevel > 0)
                                    {
                                        switch (modifyType)
                                        {
                                            case 0:
                                                tip_info += makespan("i_domain_base", strGemLevel + InterMsg.PromptString.cItemTipMaxHp + ": ");
                                                tip_info += makespan("i_domain_base", "+" + (int)(interItemDef.mMaxHp * nLevel));
                                                tip_info += "<br>";
                                                tip_info += makespan("i_domain_base", strBlank + "　       " + InterMsg.PromptString.cItemTipMaxMp + ": ");
                                                tip_info += makespan("i_domain_base", "+" + (int)(interItemDef.mMaxMp * nLevel));
                                                break;
                                            case 1:
                                                tip_info += makespan("i_domain_base", strGemLevel + InterMsg.PromptString.cItemTipActivateAC + ": ");
                                                tip_info += makespan("i_domain_base", (int)(interItemDef.mAC * nLevel) + "-");
                                                tip_info += makespan("i_domain_base", (int)(interItemDef.mACMax * nLevel) + "");
                                                break;
                                            case 2:
                                                tip_info += makespan("i_domain_base", strGemLevel + InterMsg.PromptString.cItemTipActivateMAC + ": ");
                                                tip_info += makespan("i_domain_base", (int)(interItemDef.mMAC * nLevel) + "-");
                                                tip_info += makespan("i_domain_base", (int)(interItemDef.mMACMax * nLevel) + "）");
                                                break;
                                            case 3:
                                                tip_info += makespan("i_domain_base", strGemLevel + InterMsg.PromptString.cItemTipActivateDC + ": ");
                                                tip_info += makespan("i_domain_base", (int)(interItemDef.mDC * nLevel) + "-");
                                                tip_info += makespan("i_domain_base", (int)(interItemDef.mDCMax * nLevel) + "");
                                                break;
                                            case 4:
                                                tip_info += makespan("i_domain_base", strGemLevel + InterMsg.PromptString.cItemTipActivateMC + ": ");
                                                tip_info += makespan("i_domain_base", (int)(interItemDef.mMC * nLevel) + "-");
                                                tip_info += makespan("i_domain_base", (int)(interItemDef.mMCMax * nLevel) + "");
                                                break;
                                            case 5:
                                                tip_info += makespan("i_domain_base", strGemLevel + InterMsg.PromptString.cItemTipActivateSC + ": ");
                                                tip_info += makespan("i_domain_base", (int)(interItemDef.mSC * nLevel) + "-");
                                                tip_info += makespan("i_domain_base", (int)(interItemDef.mSCMax * nLevel) + "");
                                                break;
                                        }
                                    }

                                    // An extra break separates a gem from the next socket, except
                                    // after the last socket and after the HP/MP case, whose text
                                    // already takes two lines.
                                    if (i < newhold.Count - 1 && modifyType != 0)
                                        tip_info += "<br>";
                                }
                                else // not gem add any
                                {
                                    // A socket whose ID is not a gem shows the one-gem-stone
                                    // prompt instead of stats.
                                    tip_info += PromptString.cItemOneGemStone;
                                }
                                tip_info += "<br>";
                            }
                        }
                    }
                }
            }
        }
        else
        {
            List<int> newhold = new List<int>();  //显示装备时动态孔列表
            for (int l = 0; l < 4; l++)
            {
                // Each of the four low-to-high bytes of mHoldType, minus one, marks a socket when
                // the result is 0 or above. For example, mHoldType 0x0101 gives two sockets. Only
                // zeros are added, so every socket is listed as empty.
                itemTypeId = ((interItemDef.mHoldType >> (l * 8)) & 0xff) - 1;
                if (itemTypeId >= 0)
                {
                    newhold.Add(0);
                }
            }

            lock (mItemDesp2)
            {
                for (int i = 0; i < newhold.Count; i++)
                {
                    if (newhold[i] == 0)
                    {
                        // In this no-item listing, empty sockets are separated by three breaks and
                        // the last ends with one.
                        if (i == newhold.Count - 1)
                        {
                            tip_info = tip_info + strBlank + "[未镶嵌]" + "<br>";
                        }
                        else
                        {
                            tip_info = tip_info + strBlank + "[未镶嵌]" + "<br><br><br>";
                        }
                    }
                }
            }
        }

        if (tip_info.Length > 0)
        {
            // All socket text is wrapped in the i_upgrade_star style, and nothing at all is
            // returned when there are no socket lines.
            return this.makespan("i_upgrade_star", tip_info);
        }
        return string.Empty;

    }



    /// <summary>
    /// Formats a range line as "domain: min(+min_add)-max(+_add)(+plus)", with the bonus parts in
    /// the i_value_add style. It is shown when min &gt; 0, max + _add &gt; 0 or plus &gt; 0. For
    /// example, min 5, max 10 and _add 3 give "5-10(+3)".
    /// </summary>
    private string tip_make_equip_base_base(string domain, int min, int min_add, int max, int _add, int plus, string useColor)
    {
        string tip = string.Empty;

        if ((min > 0 || (max + _add) > 0 || plus > 0))
        {
            tip = makespan(useColor, domain + ": ");
            tip += makespan(useColor, min.ToString());

            if (min_add > 0)
            {
                tip += makespan("i_value_add", "(+" + min_add + ")");
            }

            tip += makespan(useColor, "-" + max);

            if (_add > 0)
            {
                tip += makespan("i_value_add", "(+" + _add + ")");
            }

            if (plus > 0)
            {
                tip += makespan("i_value_add", "(+" + plus + ")");
            }
        }
        return tip;
    }

    /// <summary>
    /// Variant that writes min-max in useColor and folds both bonuses into one "(min_add-_add)"
    /// span with style key "f29e0e", shown when either bonus is positive. It takes no plus
    /// argument. For example, 2, 8, 1 and 3 give "2-8(1-3)".
    /// </summary>
    private string tip_make_equipment_base_base(string domain, int min, int min_add, int max, int _add, string useColor)
    {
        string tip = string.Empty;

        if ((min > 0 || (max + _add) > 0))
        {
            tip = makespan(useColor, domain + ": ");
            tip += makespan(useColor, min.ToString());

            tip += makespan(useColor, "-");
            tip += makespan(useColor, max + "");

            if (min_add > 0 || _add > 0)
            {
                tip += makespan("f29e0e", "(" + min_add + "-" + _add + ")");
            }


        }
        return tip;
    }

    /// <summary>
    /// Colours a range by comparing max with Contrast. If max is below Contrast, the whole range is
    /// plain text wrapped in i_need_fail. If it is equal, or Contrast is 0 or below, min and max
    /// use useColor. If it is greater, they use i_need_ok. The domain label always uses useColor.
    /// For example, max 10 against Contrast 12 fails, and against 8 it is ok.
    /// </summary>
    private string tip_make_equip_contrastColor(string domain, int min, int min_add, int max, int _add, int plus, float Contrast, string useColor)
    {
        string tip = string.Empty;
        bool isLower = false;

        string useColorKey = "i_need_ok";

        if ((min > 0 || (max + _add) > 0 || plus > 0))
        {
            if (max < Contrast)
            {
                isLower = true;
            }

            if (max == Contrast || Contrast <= 0)
            {
                useColorKey = useColor;
            }


            // In the lower case the bonuses stay inside the single fail span, so the whole range
            // reads in one colour.
            if (isLower == true)
            {
                tip = tip + min.ToString();

                if (min_add > 0)
                {
                    tip = tip + "(+" + min_add.ToString() + ")";
                }

                tip = tip + "-";
                tip = tip + max;

                if (_add > 0)
                {
                    tip = tip + "(+" + _add.ToString() + ")";
                }

                if (plus > 0)
                {
                    tip = tip + "(+" + plus.ToString() + ")";
                }

                tip = makespan("i_need_fail", tip);

            }
            else
            {
                tip = tip + makespan(useColorKey, min.ToString());

                if (min_add > 0)
                {
                    tip = tip + makespan("i_value_add", "(+" + min_add + ")");
                }

                tip = tip + makespan(useColorKey, "-" + max);

                if (_add > 0)
                {
                    tip = tip + makespan("i_value_add", "(+" + _add + ")");
                }

                if (plus > 0)
                {
                    tip = tip + makespan("i_value_add", "(+" + plus + ")");
                }
            }
            tip = makespan(useColor, domain + ": ") + tip;
        }
        return tip;
    }

    /// <summary>
    /// Same comparison as the range version, but on the single value _value + _add, shown only when
    /// that sum is positive. The number shown is the sum when _add &gt; 0, otherwise _value. plus
    /// and washadd are summed into one parenthesised bonus. For example, _value 4, _add 2 and
    /// Contrast 5 give "+6" in the i_value_add style.
    /// </summary>
    private string tip_make_equip_base_adv_contrastColor(string useColor, string domain, int _value, int _add, float Contrast, string unit = "", int plus = 0, int washadd = 0)
    {
        string tip = string.Empty;
        bool isLower = false;
        string useColorKey = "i_need_ok";
        if (_value + _add > 0)
        {
            if (_value + _add < Contrast)
            {
                isLower = true;
            }

            if (_value + _add == Contrast || Contrast <= 0)
            {
                useColorKey = useColor;
            }

            if (isLower == true)
            {
                if (_add > 0)
                {
                    tip = "+" + (_value + _add).ToString() + unit;
                }
                else
                {
                    tip = "+" + _value.ToString() + unit;
                }

                if (plus > 0 || washadd > 0)
                {
                    tip = tip + "(+" + (plus + washadd).ToString() + unit + ")";
                }

                tip = makespan("i_need_fail", tip);

            }
            else
            {

                // A positive _add always takes the i_value_add style, whatever the comparison
                // chose; only the plain value uses useColorKey.
                if (_add > 0)
                {
                    tip = tip + makespan("i_value_add", "+" + (_value + _add).ToString() + unit);
                }
                else
                {
                    tip = tip + makespan(useColorKey, "+" + _value.ToString() + unit);
                }

                if (plus > 0 || washadd > 0)
                {
                    tip = tip + makespan("i_value_add", "(+" + (plus + washadd).ToString() + unit + ")");
                }
            }
            tip = makespan(useColor, domain + ": ") + tip;
        }
        return tip;
    }


    /// <summary>
    /// AC要求必填显示 ac+0-0
    /// </summary>
    /// <param name="useColor"></param>
    /// <param name="domain"></param>
    /// <param name="_value"></param>
    /// <param name="_add"></param>
    /// <param name="Contrast"></param>
    /// <param name="unit"></param>
    /// <param name="plus"></param>
    /// <param name="washadd"></param>
    /// <returns></returns>
    private string tip_make_equip_base_adv_contrastColor_for_luck_weapon(string useColor, string domain, int _value, int _add, float Contrast, string unit = "", int plus = 0, int washadd = 0)
    {
        // Same as tip_make_equip_base_adv_contrastColor, but the tests use >= 0, so a zero total
        // is still shown as "+0". With a non-negative _add, the sum is always displayed, in the
        // i_value_add style when not lower.
        string tip = string.Empty;
        bool isLower = false;
        string useColorKey = "i_need_ok";
        if (_value + _add >= 0)
        {
            if (_value + _add < Contrast)
            {
                isLower = true;
            }

            if (_value + _add == Contrast || Contrast <= 0)
            {
                useColorKey = useColor;
            }

            if (isLower == true)
            {
                if (_add >= 0)
                {
                    tip = "+" + (_value + _add).ToString() + unit;
                }
                else
                {
                    tip = "+" + _value.ToString() + unit;
                }

                if (plus > 0 || washadd > 0)
                {
                    tip = tip + "(+" + (plus + washadd).ToString() + unit + ")";
                }

                tip = makespan("i_need_fail", tip);

            }
            else
            {

                if (_add >= 0)
                {
                    tip = tip + makespan("i_value_add", "+" + (_value + _add).ToString() + unit);
                }
                else
                {
                    tip = tip + makespan(useColorKey, "+" + _value.ToString() + unit);
                }

                if (plus > 0 || washadd > 0)
                {
                    tip = tip + makespan("i_value_add", "(+" + (plus + washadd).ToString() + unit + ")");
                }
            }
            tip = makespan(useColor, domain + ": ") + tip;
        }
        return tip;
    }
    /// <summary>
    /// Uncompared single-value line, shown when _value + _add &gt; 0. _value is a float, so the
    /// default float formatting decides how decimals appear. A positive _add shows the sum in the
    /// i_value_add style, otherwise _value in useColor.
    /// </summary>
    private string tip_make_equip_base_adv(string useColor, string domain, float _value, int _add, string unit = "", int plus = 0, int washadd = 0)
    {
        string tip = string.Empty;
        if ((_value + _add) > 0)
        {
            tip = makespan(useColor, domain + ": ");
            if (_add > 0)
            {
                tip += makespan("i_value_add", "+" + (_value + _add) + unit);
            }
            else
            {
                tip += makespan(useColor, "+" + _value + unit);
            }

            if (plus > 0 || washadd > 0)
            {
                tip += makespan("i_value_add", "(+" + (plus + washadd) + unit + ")");
            }

        }
        return tip;
    }

    /// <summary>
    /// AC要求必填显示 ac+0-0
    /// </summary>
    /// <param name="useColor"></param>
    /// <param name="domain"></param>
    /// <param name="_value"></param>
    /// <param name="_add"></param>
    /// <param name="unit"></param>
    /// <param name="plus"></param>
    /// <param name="washadd"></param>
    /// <returns></returns>
    private string tip_make_equip_base_adv_for_luck_weapon(string useColor, string domain, int _value, int _add, string unit = "", int plus = 0, int washadd = 0)
    {
        // Integer version of tip_make_equip_base_adv with >= 0 tests, so a zero total still
        // produces "domain: +0" in the i_value_add style.
        string tip = string.Empty;
        if ((_value + _add) >= 0)
        {
            tip = makespan(useColor, domain + ": ");
            if (_add >= 0)
            {
                tip += makespan("i_value_add", "+" + (_value + _add) + unit);
            }
            else
            {
                tip += makespan(useColor, "+" + _value + unit);
            }

            if (plus > 0 || washadd > 0)
            {
                tip += makespan("i_value_add", "(+" + (plus + washadd) + unit + ")");
            }

        }
        return tip;
    }
}
