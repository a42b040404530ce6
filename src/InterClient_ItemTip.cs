/*
 * Builds rich-text item tooltips, and once per frame drains the network packet queue. ItemTip is
 * the entry point. A null item gets a dictionary built from the definition alone by ItemTipGem,
 * consumables and gear go to other tip builders, and any other item yields null. Stat lines are
 * joined with "<br>", and colour is set by bracketed tags such as "[f29e0e]...[-]".
 * make_equipment_tips finds the whole-body upgrade count on the main character, or on a ghost read
 * under a lock on mMap.mMiniGhosts, and make_equipment_add scales definition stats by the matching
 * bonus. Update hands queued packets from socket.msgBuffer to ParseMsg.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security;
using System.Xml.Serialization;
using UnityEngine;
using InterMsg;

public partial class InterClient : MonoBehaviour
{
    /// <summary>
    /// Returns an item's stat lines followed by a line about the whole-body upgrade bonus. A
    /// targetID equal to the main character's id, or -1, uses the main character. Any other id
    /// looks up a ghost, and that ghost's mUpgradeCount is then used whatever the item is. For the
    /// main character, the count is used only when the item's mPosition is negative and the item is
    /// neither YuanShen nor mount gear. Otherwise upgradeCount stays 0.
    /// </summary>
    private string make_equipment_tips(InterItem item,InterItemDef  item_define, int targetID)
    {
        String equipment_tips = String.Empty;

        String baseTipInfo = String.Empty;
        int upgradeCount = 0;
        InterGhost ghost = null;
        Dictionary<object, object> items = null;
        if (targetID == mMainCharacter.mID || targetID == -1)
        {
            if(item.mPosition < 0 && !InterItemDef.IsYuanShenEquip(item.mTypeID) && !InterItemDef.IsMountEquip(item.mTypeID))
                upgradeCount = mMainCharacter.mUpgradeCount;
            ghost = mMainCharacter;
            items = mMainCharacter.mItems;
        }
        else
        {
            // mMiniGhosts is locked while it is read. An id that is not in it leaves upgradeCount
            // at 0 and items null.
            lock (mMap.mMiniGhosts)
            {
                if (mMap.mMiniGhosts.ContainsKey((uint)targetID))
                {
                    ghost = mMap.mMiniGhosts[(uint)targetID];
                    upgradeCount = (ghost).mUpgradeCount;
                    items = (ghost).mInfoItems;
                }
            }
        }

        // A fraction, not a percentage: the bonus parts of every stat below are the definition
        // values multiplied by it, and it is multiplied by 100 only for the text at the end.
        float completeUpgradePercent = GetCompleteUpgradePercent(upgradeCount);
        // Each two-value stat passes the label, the item's strengthened minimum, the scaled
        // definition minimum, the strengthened maximum and the scaled definition maximum. An empty
        // result is skipped, and "<br>" goes only between non-empty lines, so no blank lines
        // appear.
        equipment_tips = tip_make_equipment_base_base(PromptString.cItemTipDC, item.mStrongDc, make_equipment_add(item_define.mDC, completeUpgradePercent), item.mStrongDcMax, make_equipment_add(item_define.mDCMax, completeUpgradePercent), PromptString.cColorStrongAndGem);
        if (equipment_tips.Length > 0)
        {
            if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
            baseTipInfo += equipment_tips;
        }

        equipment_tips = tip_make_equipment_base_base(PromptString.cItemTipMC, item.mStrongMc, make_equipment_add(item_define.mMC, completeUpgradePercent), item.mStrongMcMax, make_equipment_add(item_define.mMCMax, completeUpgradePercent), PromptString.cColorStrongAndGem);
        if (equipment_tips.Length > 0)
        {
            if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
            baseTipInfo += equipment_tips;
        }

        equipment_tips = tip_make_equipment_base_base(PromptString.cItemTipSC, item.mStrongSc, make_equipment_add(item_define.mSC, completeUpgradePercent), item.mStrongScMax, make_equipment_add(item_define.mSCMax, completeUpgradePercent), PromptString.cColorStrongAndGem);
        if (equipment_tips.Length > 0)
        {
            if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
            baseTipInfo += equipment_tips;
        }

        // HP and MP have a single value, so they use the one-value builder with no suffix.
        equipment_tips = tip_make_equipment_base_adv(PromptString.cColorStrongAndGem, PromptString.cItemTipMaxHp, item.mStrongHp, make_equipment_add(item_define.mMaxHp, completeUpgradePercent), string.Empty, 0, 0);
        if (equipment_tips.Length > 0)
        {
            if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
            baseTipInfo += equipment_tips;
        }

        equipment_tips = tip_make_equipment_base_adv(PromptString.cColorStrongAndGem, PromptString.cItemTipMaxMp, item.mStrongMp, make_equipment_add(item_define.mMaxMp, completeUpgradePercent), string.Empty, 0, 0);
        if (equipment_tips.Length > 0)
        {
            if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
            baseTipInfo += equipment_tips;
        }

        equipment_tips = tip_make_equipment_base_base(PromptString.cItemTipAC, item.mStrongAc, make_equipment_add(item_define.mAC, completeUpgradePercent), item.mStrongAcMax, make_equipment_add(item_define.mACMax, completeUpgradePercent), PromptString.cColorStrongAndGem);
        if (equipment_tips.Length > 0)
        {
            if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
            baseTipInfo += equipment_tips;
        }

        equipment_tips = tip_make_equipment_base_base(PromptString.cItemTipMAC, item.mStrongMac, make_equipment_add(item_define.mMAC, completeUpgradePercent), item.mStrongMacMax, make_equipment_add(item_define.mMACMax, completeUpgradePercent), PromptString.cColorStrongAndGem);
        if (equipment_tips.Length > 0)
        {
            if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
            baseTipInfo += equipment_tips;
        }

        // At 6 or more the bonus counts as active and its percentage is shown in orange. Nothing
        // more is checked.
        if (upgradeCount >= 6)
            baseTipInfo += ("<br>[f29e0e]全身+" + upgradeCount + "加成" + completeUpgradePercent * 100 + "%属性已激活[-]");
        else
        {
            // Items with a non-negative position, and YuanShen or mount gear, get no line about an
            // inactive bonus.
            if (item.mPosition >= 0
                || InterItemDef.IsYuanShenEquip(item.mTypeID)
                || InterItemDef.IsMountEquip(item.mTypeID)) return baseTipInfo;
            Dictionary<int, int> upgradeCounts = new Dictionary<int, int>();
            // items is locked while it is read. It is null when targetID named a ghost missing
            // from mMiniGhosts, and then nothing is counted.
            if (items != null)
            lock (items)
            {
                foreach (KeyValuePair<object, object> kvp2 in items)
                {
                    // Only entries under the listed negative keys are counted, and every other key
                    // is skipped. The keys are cast to int, so each key must be a boxed int.
                    if ((int)kvp2.Key != -14 && (int)kvp2.Key != -13 && (int)kvp2.Key != -12 && (int)kvp2.Key != -11 && (int)kvp2.Key != -10
                    && (int)kvp2.Key != -8 && (int)kvp2.Key != -6 && (int)kvp2.Key != -4 && (int)kvp2.Key != -22 && (int)kvp2.Key != -20 && (int)kvp2.Key != -18) continue;

                    InterItem i = (InterItem)kvp2.Value;
                    // Only upgrade counts above 6 are tallied, keyed by count.
                    if (i.mUpgradeCount > 6)
                    {
                        if (upgradeCounts.ContainsKey(i.mUpgradeCount))
                            upgradeCounts[i.mUpgradeCount]++;
                        else
                            upgradeCounts.Add(i.mUpgradeCount, 1);
                    }
                }
            }

            // Takes the highest upgrade count held by at least five counted items, starting from
            // 6. The result does not depend on dictionary order. For example, tallies {7:5, 9:2}
            // give 7, because 9 has too few items, while {7:5, 9:6} give 9. With no qualifying
            // count the line shows 6.
            int hasUpCount = 6;
            foreach (KeyValuePair<int, int> kvp in upgradeCounts)
            {
                if (kvp.Key > hasUpCount && kvp.Value >= 5)
                    hasUpCount = kvp.Key;
            }

            float completeUpgradePercent1 = GetCompleteUpgradePercent(hasUpCount);
            // The grey line shows the next bonus tier and its percentage as not active.
            baseTipInfo += ("<br>[666666]全身+" + hasUpCount + "加成" + completeUpgradePercent1 * 100 + "%属性未激活[-]");
        }

        return baseTipInfo;
    }
    /// <summary>
    /// Scales a definition stat by the bonus fraction. A result strictly between 0 and 1 rounds up
    /// to 1, so a small positive stat still gains something. Any other result is truncated toward
    /// zero. For example, 3 × 0.1 = 0.3 gives 1, and 25 × 0.1 = 2.5 gives 2.
    /// </summary>
    private int make_equipment_add(int define, float flag)
    {
        int add_int = 0;
        float add = define * flag;
        if (add < 1 && add > 0)
        {
            add_int = (int)Math.Ceiling(add);
        }
        else
        {
            add_int = (int)(add);
        }
        return add_int;
    }
    /// <summary>
    /// Builds a tip from a definition alone, with no item instance, as a map from section name to
    /// text. The keys are Name, Need, Dissipative, optionally Power, then Attribute, ShenQi, Suit,
    /// Stone and Desp, all added in that order.
    /// </summary>
    private Dictionary<string, string> ItemTipGem(InterItemDef item_define, bool sell_price)
    {
        Dictionary<string, string> dicTitleAndTip = new Dictionary<string, string>();
        string baseTipInfo = string.Empty;
        string equipment_tips = string.Empty;


        baseTipInfo += item_define.mName;
        // Qualities 1 to 5 each wrap the name in their own colour tag. Any other quality leaves
        // the name uncoloured.
        switch (item_define.mQuality)
        {
            case 1:
                baseTipInfo = "[00b1ff]" + baseTipInfo + "[-]";
                break;
            case 2:
                baseTipInfo = "[f100ff]" + baseTipInfo + "[-]";
                break;
            case 3:
                baseTipInfo = "[fffa00]" + baseTipInfo + "[-]";
                break;
            case 4:
                baseTipInfo = "[ff8400]" + baseTipInfo + "[-]";
                break;
            case 5:
                baseTipInfo = "[ff0000]" + baseTipInfo + "[-]";
                break;
        }

        dicTitleAndTip.Add("Name", baseTipInfo);

        baseTipInfo = string.Empty;
        // Passing a null item makes the requirement text depend only on the definition.
        equipment_tips = tip_make_need(null, item_define, true);
        if (equipment_tips.Length > 0)
        {
            baseTipInfo += equipment_tips;
        }
        dicTitleAndTip.Add("Need", baseTipInfo);

        baseTipInfo = string.Empty;
        equipment_tips = tip_make_dissipative1(item_define);
        if (equipment_tips.Length > 0)
        {
            baseTipInfo += equipment_tips;
        }
        dicTitleAndTip.Add("Dissipative", baseTipInfo);

        baseTipInfo = string.Empty;
        // The Power key is added only for positive combat effectiveness. Otherwise the key is
        // absent rather than empty.
        if (item_define.mComatEffectiveness > 0)
        {
            equipment_tips = PromptString.cItemTipPower + ":" + item_define.mComatEffectiveness;
            if (equipment_tips.Length > 0)
            {
                baseTipInfo += equipment_tips;
            }
            dicTitleAndTip.Add("Power", baseTipInfo);
            baseTipInfo = string.Empty;
        }
        // The attribute heading is added only when make_gem_base_tip returns some text. Otherwise
        // Attribute is empty.
        equipment_tips = make_gem_base_tip(item_define);
        if (equipment_tips.Length > 0)
        {
            baseTipInfo = baseTipInfo + PromptString.cTipBaseAttribute + equipment_tips;
        }
        dicTitleAndTip.Add("Attribute", baseTipInfo);

        baseTipInfo = string.Empty;
        equipment_tips = tip_make_equip_ShenQi(item_define);
        if (equipment_tips.Length > 0)
        {
            baseTipInfo += equipment_tips;
        }
        dicTitleAndTip.Add("ShenQi", baseTipInfo);

        baseTipInfo = string.Empty;
        // -1 is passed here as the suit target, the same value that stands for the main character
        // in make_equipment_tips.
        equipment_tips = tip_make_equip_suit(item_define, -1);
        if (equipment_tips.Length > 0)
        {
            baseTipInfo += equipment_tips;
        }
        dicTitleAndTip.Add("Suit", baseTipInfo);

        baseTipInfo = string.Empty;
        // Stone is always added with an empty value.
        dicTitleAndTip.Add("Stone", baseTipInfo);


        baseTipInfo = string.Empty;
        equipment_tips = tip_make_desp(item_define);
        if (equipment_tips.Length > 0)
        {
            baseTipInfo = baseTipInfo + PromptString.cTipItemDescription + equipment_tips + "  ";
        }
        // Desp always ends with "<br>", even when there is no description.
        baseTipInfo += "<br>";
        dicTitleAndTip.Add("Desp", baseTipInfo);

        return dicTitleAndTip;
    }

    /// <summary>
    /// Lists a definition's raw stats, one line per non-empty stat. Only equipment or shenqi types
    /// that are not magic equipment get any lines, and every other type returns an empty string.
    /// Unlike make_equipment_tips, it passes zero for every strengthened or bonus part.
    /// </summary>
    private string make_gem_base_tip(InterItemDef item_define)
    {
        string baseTipInfo = string.Empty;
        string equipment_tips = string.Empty;
        if (InterItemDef.IsEquipment(item_define.mTypeID) || InterItemDef.Isshenqi(item_define.mTypeID))
        {
            if (!InterItemDef.IsMagicEquipment(item_define.mTypeID))
            {
                equipment_tips = tip_make_equip_base_base(PromptString.cItemTipDC, item_define.mDC, 0, item_define.mDCMax, 0, 0, PromptString.cColorValueBaseNew);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;
                }

                equipment_tips = tip_make_equip_base_base(PromptString.cItemTipMC, item_define.mMC, 0, item_define.mMCMax, 0, 0, PromptString.cColorValueBaseNew);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;
                }

                equipment_tips = tip_make_equip_base_base(PromptString.cItemTipSC, item_define.mSC, 0, item_define.mSCMax, 0, 0, PromptString.cColorValueBaseNew);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;
                }

                equipment_tips = tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipMaxHp, item_define.mMaxHp, 0, string.Empty, 0, 0);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;
                }

                equipment_tips = tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipMaxMp, item_define.mMaxMp, 0, string.Empty, 0, 0);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;

                }

                equipment_tips = tip_make_equip_base_base(PromptString.cItemTipAC, item_define.mAC, 0, item_define.mACMax, 0, 0, PromptString.cColorValueBaseNew);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;


                }
                equipment_tips = tip_make_equip_base_base(PromptString.cItemTipMAC, item_define.mMAC, 0, item_define.mMACMax, 0, 0, PromptString.cColorValueBaseNew);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;

                }

                // Accuracy, dodge, crit rate and crit value use the advanced colour, and the
                // remaining stats use the base colour.
                equipment_tips = tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.cItemTipAcc, item_define.mAccuracy, 0, string.Empty, 0, 0);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;

                }
                equipment_tips = tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.cItemTipDodge, item_define.mDodge, 0, string.Empty, 0, 0);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;

                }

                // The stored crit rate is divided by 100 before "%" is added, so a stored 250
                // shows as 2.5%.
                equipment_tips = tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.cItemCriteRate, item_define.mCritRate / 100f, 0, "%", 0, 0);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;

                }
                equipment_tips = tip_make_equip_base_adv(PromptString.cColorValueAdv, PromptString.mCritValue, item_define.mCritValue, 0, string.Empty, 0, 0);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;

                }

                // Magic resistance is shown as a percentage of mMaxMagicAnti.
                equipment_tips = tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipMDodge, item_define.mAntiMagic/mMaxMagicAnti * 100, 0, "%", 0, 0);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;

                }

                // The stored poison resistance is multiplied by 10 for display, so 3 shows as 30%.
                equipment_tips = tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipPosionDodge, item_define.mAntiPoison * 10, 0, "%", 0, 0);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;

                }

                // The recovery values are shown as stored, with only "%" appended.
                equipment_tips = tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipHpRecover, item_define.mHpRecover, 0, "%", 0, 0);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;

                }

                equipment_tips = tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipMPRecover, item_define.mMpRecover, 0, "%", 0, 0);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;

                }

                equipment_tips = tip_make_equip_base_adv(PromptString.cColorValueBaseNew, PromptString.cItemTipPosionRecover, item_define.mPoisonRecover, 0, "%", 0, 0);
                if (equipment_tips.Length > 0)
                {
                    if (baseTipInfo.Length > 0) baseTipInfo += "<br>";
                    baseTipInfo += equipment_tips;

                }

                
            }
        }
        return baseTipInfo;
    }


    /// <summary>
    /// Public access to the raw definition stat lines. It returns the same text as
    /// make_gem_base_tip.
    /// </summary>
    public string GetItemAttribute(InterItemDef item_define)
    {
        string baseTipInfo = string.Empty;
        baseTipInfo = make_gem_base_tip(item_define);
        return baseTipInfo;
    }


    /// <summary>
    /// Chooses a tip builder by item type. A null item uses only item_define. Consumables go to
    /// ItemTipDissipative. Gems, equipment, wings and shenqi go to ItemTipEquipment, which also
    /// receives the comparison item, its definition, the flags and targetID.
    /// </summary>
    public Dictionary<string, string> ItemTip(InterItem item, InterItemDef item_define,InterItem item_Icontrast,InterItemDef item_contrast, bool ChangeColor, bool sell_price, bool strong, int targetID = -1)
    {
        if (item == null)
        {
            return ItemTipGem(item_define, sell_price);
        }
        if (InterItemDef.IsDissipative(item.mTypeID))
        {
            return ItemTipDissipative(item, item_define, sell_price);
        }
        else if (InterItemDef.IsGemStone(item.mTypeID) || InterItemDef.IsEquipment(item.mTypeID) || InterItemDef.IsWingEquip(item.mTypeID) || InterItemDef.Isshenqi(item.mTypeID))
        {
            return ItemTipEquipment(item, item_define, item_Icontrast,item_contrast, ChangeColor, sell_price, strong, targetID);
        }

        // Types matched by none of the checks get null, not an empty dictionary.
        return null;
    }

    /// <summary>
    /// Unity calls this once per frame. It drains every queued packet in that same frame, so
    /// messages are handled on the main thread.
    /// </summary>
    void Update()
    {
     
        // Does nothing until a socket with a message buffer exists.
        if (socket == null || socket.msgBuffer == null)
            return;
        while (socket.msgBuffer.Count > 0)
        {
            ByteArray packet = socket.msgBuffer.Dequeue();
            {
                // One packet may hold several messages. Parsing continues while at least a command
                // short (2 bytes) remains unread.
                while (packet.wpos - packet.rpos >= 2)
                {
                    ParseMsg(packet);
                    if (packet != null)
                    {
                        // After each ParseMsg call, the next short is read from the packet.
                        // Parsing of the same packet continues only when that short is 771, and
                        // any other value leaves the rest of the packet unparsed.
                        int msgid = packet.readShort();
                        if (msgid != 771)
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }   
            }
        }
    }

}
