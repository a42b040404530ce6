/*
 * Shows one reward row of the fund panel. Init stores the entry, its 1-based position and the
 * owning panel, and Initing then draws the amount, the level or reborn condition and the claim
 * state. A click on the claim button reaches the panel only while the entry is claimable.
 */
using UnityEngine;
using AFEngine;
using FenteRia;
using ProtoBuf;
using FuLiPackageMsg;

public class WelfareSystem_FinancingSystem_Item : MonoBehaviour
{
    public GameObject Btn_GetAward;
    public UISprite AwardMark;
    public UILabel NumLabel;
    public UILabel tiaojianLabel;//达到级数

    public FuLiPackageMsg.sFundAwardsList Datatemp;
    private int index;
    private WelfareSystem_FinancingSystem FinancingSystem;
    /// <summary>
    /// 成就项的初始化
    /// </summary>
    /// <param name="Datatemp">数据</param>
    /// <param name="index">位置</param>
    /// <param name="FinancingSystem">管理脚本</param>
    public void Init(FuLiPackageMsg.sFundAwardsList Datatemp, int index, WelfareSystem_FinancingSystem FinancingSystem)
    {
        this.index = index;
        this.FinancingSystem = FinancingSystem;
        // When the same entry object is passed again, the row is only re-shown and the redraw is
        // skipped.
        if (this.Datatemp == Datatemp)
        {
            ActiveStateUpdate(true);
            return;
        }
        this.Datatemp = Datatemp;

        Initing();
    }
    private void Initing()
    {
        ActiveStateUpdate(true);
        // Zero is handled on its own because "#,###" formats 0 as an empty string; 12000 shows as
        // "12,000".
        NumLabel.text = Datatemp.nNum == 0 ? "0" : Datatemp.nNum.ToString("#,###");
        // A reborn level of 0 means the plain level is shown, so nLevel 50 gives "达到50级";
        // otherwise the reborn level is shown with "转".
        if (Datatemp.nRebornLevel == 0)
        {
            tiaojianLabel.text = "达到" + Datatemp.nLevel + "级";
        }
        else
        {
            tiaojianLabel.text = "达到" + Datatemp.nRebornLevel + "转";
        }
        //可领取状态
        if (Datatemp.strBtn == "E")
        {
            Btn_GetAward.SetActive(true);
            AwardMark.gameObject.SetActive(false);
        }
        //不可领取
        else
        {
            Btn_GetAward.SetActive(false);
            AwardMark.gameObject.SetActive(true);
            // Flags other than "D" or "O" keep whatever sprite the mark already had.
            if (Datatemp.strBtn == "D")
            {
                AwardMark.spriteName = "icon_incomplete";
            }
            //已经领过
            else if (Datatemp.strBtn == "O")
            {
                AwardMark.spriteName = "icon_complete";
            }
        }
    }
    public void ActiveStateUpdate(bool state)
    {
        gameObject.SetActive(state);
    }
    public void BtnAwardGetClick()
    {
        //可以领取、
        if (Datatemp.strBtn == "E")
        {
            FinancingSystem.Btn_AwardGetClick(index);
        }
    }
}
