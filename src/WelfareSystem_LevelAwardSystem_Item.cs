/*
 * Shows one row of the level reward panel. Init stores the entry, its 1-based position and the
 * owning panel, and InitIng fills the fixed reward slots, the level or reborn label and the claim
 * state. A click is forwarded to the panel's GetAward only while the entry is claimable.
 */
using UnityEngine;
using AFEngine;
using FenteRia;
using ProtoBuf;
using FuLiPackageMsg;
using Data.ItemDataBase;


public class WelfareSystem_LevelAwardSystem_Item : MonoBehaviour
{

    public NormalItemStruct[] Items;
    public UILabel CheckDayLabel;

    public GameObject BtnGetAward;
    public UISprite GetAwardMark;
    private FuLiPackageMsg.sLevelFuLiList Datatemp;
    private int index;
    private WelfareSystem_LevelAwardSystem LevelAwardSystem;
    /// <summary>
    /// 成就项的初始化
    /// </summary>
    /// <param name="Datatemp">数据</param>
    /// <param name="index">位置</param>
    /// <param name="LevelAwardSystem">管理脚本</param>
    public void Init(FuLiPackageMsg.sLevelFuLiList Datatemp, int index, WelfareSystem_LevelAwardSystem LevelAwardSystem)
    {
        this.index = index;
        this.LevelAwardSystem = LevelAwardSystem;
        // When the same entry object is passed again, the row is only re-shown and the redraw is
        // skipped.
        if (this.Datatemp == Datatemp)
        {
            ActiveStateUpdate(true);
            return;
        }

        this.Datatemp = Datatemp;

        InitIng();
    }
    private void InitIng()
    {
        ActiveStateUpdate(true);
        // Slots fill in listItem order, and a slot's lock marker is on only when bBind is 1.
        for (int i = 0; i < Datatemp.listItem.Count; i++)
        {
            Items[i].init(Datatemp.listItem[i].nId, Datatemp.listItem[i].nNum, null, true);
            Items[i].Lock.SetActive(Datatemp.listItem[i].bBind == 1);
        }
        // Slots past the list are hidden: with 4 slots and 2 items, slots 2 and 3 are turned off.
        for (int i = Datatemp.listItem.Count; i < Items.Length; i++)
        {
            Items[i].ItemActiveStatusUpdate(false);
        }
        // A reborn level of 0 shows the plain level, for example "30级"; otherwise the reborn level
        // is shown with "转".
        if (Datatemp.nRebornLevel == 0)
        {
            CheckDayLabel.text = Datatemp.nLevel + "级";
        }
        else
        {
            CheckDayLabel.text = Datatemp.nRebornLevel + "转";
        }
        //可领取状态
        if (Datatemp.strBtn == "E")
        {
            BtnGetAward.SetActive(true);
            GetAwardMark.gameObject.SetActive(false);
        }
        //不可领取
        else
        {
            BtnGetAward.SetActive(false);
            GetAwardMark.gameObject.SetActive(true);
            // Flags other than "D" or "O" keep whatever sprite the mark already had.
            if (Datatemp.strBtn == "D")
            {
                GetAwardMark.spriteName = "icon_incomplete";
            }
            //已经领过
            else if (Datatemp.strBtn == "O")
            {
                GetAwardMark.spriteName = "icon_complete";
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
        if(Datatemp.strBtn == "E")
        {
            LevelAwardSystem.GetAward(index);
        }
    }
}
