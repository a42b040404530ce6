using System.Collections.Generic;
using AFEngine;
using InterMsg;
using UnityEngine;

/// <summary>
/// The soul-stone panel. Opening it asks the server for the gem base info. The left list holds one
/// GemUIItemWidget per position of GemSystem.EQUIP_POS_ARRAY (lock, level, gems, red dot); a
/// click on one shows that position's four slots in the GemItems, whose buttons open the picker
/// (GemUIDialog) to inlay into an empty slot or feed a filled one. Slot i takes gems of subtype
/// 100 + i. The view is drawn again on every bag change (16134) and on the base info's reply.
/// </summary>
public class GemUIPanel : MonoBehaviour
{
    public List<GemUIItemWidget> m_posWidgets = new List<GemUIItemWidget>();
    public List<GemItem> m_gemItems = new List<GemItem>();
    public GemUIDialog m_dialog;

    protected int m_pos;

    void Start()
    {
        for (int i = 0; i < m_gemItems.Count; i++)
        {
            m_gemItems[i].m_holdType = i;
            m_gemItems[i].Init(i, this);
        }
        for (int i = 0; i < m_posWidgets.Count && i < GemSystem.EQUIP_POS_ARRAY.Length; i++)
        {
            int pos = GemSystem.EQUIP_POS_ARRAY[i];
            m_posWidgets[i].SetKey(pos);
            m_posWidgets[i].onClick.Add(new EventDelegate(() => { ShowPos(pos); }));
        }
        GemSystem.Req_BaseInfo();
        ShowPos(GemSystem.EQUIP_POS_ARRAY[0]);
    }

    void OnEnable()
    {
        MsgDispatch.AddListener(16134, OnItemChange);
        MsgDispatch.AddListener(Msg.COMMON_LUA_MSG, CommonLuaMsg);
    }

    void OnDisable()
    {
        MsgDispatch.RemoveListener(16134, OnItemChange);
        MsgDispatch.RemoveListener(Msg.COMMON_LUA_MSG, CommonLuaMsg);
    }

    /// <summary>
    /// The base info's reply (window Protocol.MODULEID_GEMSTONE, talk 100) gives the floors that
    /// unlock the positions.
    /// </summary>
    void CommonLuaMsg(object param)
    {
        Dictionary<object, object> m = (Dictionary<object, object>)param;
        if ((int)m["windowid"] == (int)Protocol.MODULEID_GEMSTONE && (int)m["talkid"] == 100)
        {
            GemSystem.SetPosActiveData((System.IO.Stream)m["msg"]);
            ShowPos(m_pos);
        }
    }

    void OnItemChange(object param)
    {
        ShowPos(m_pos);
    }

    /// <summary>
    /// Draws the position list and the slots of pos.
    /// </summary>
    public void ShowPos(int pos)
    {
        m_pos = pos;
        GemSystem.UpdateRedPointData();
        Dictionary<int, EquipGemInfo> gemInfoDict = Global.mInterClient.mMainCharacter.mEquipGemInfoDic;
        for (int i = 0; i < m_posWidgets.Count && i < GemSystem.EQUIP_POS_ARRAY.Length; i++)
        {
            int widgetPos = GemSystem.EQUIP_POS_ARRAY[i];
            GemUIItemWidget widget = m_posWidgets[i];
            // A position is active once the tower has unlocked it, and counts only while worn.
            if (TowerSystem.Floor < GemSystem.GetTowerFloorRequired(widgetPos))
            {
                widget.State = GemUIItemWidget.StateType.Inactive;
            }
            else
            {
                widget.State = Global.mInterClient.mMainCharacter.mItems.ContainsKey(widgetPos) ? GemUIItemWidget.StateType.Equiped : GemUIItemWidget.StateType.Noequiped;
            }
            widget.SetLevel(GemSystem.GetEquipGemLevel(widgetPos));
            List<int> ids = new List<int>();
            for (int j = 0; j < GemSystem.EQUIP_HOLD_COUNT; j++)
            {
                ids.Add(gemInfoDict.ContainsKey(widgetPos) ? gemInfoDict[widgetPos].GetGem(j) : 0);
            }
            widget.SetGems(ids);
            widget.Notice = GemSystem.GetRedPointStatus(widgetPos.ToString()) > 0;
        }
        for (int i = 0; i < m_gemItems.Count; i++)
        {
            m_gemItems[i].SetItem(gemInfoDict.ContainsKey(pos) ? gemInfoDict[pos].GetGem(i) : 0);
        }
    }

    public void OnGemInsetClick(int holdType)
    {
        m_dialog.InitData(m_pos, 100 + holdType, GemUIDialog.Type.Inset);
    }

    public void OnGemDevourClick(int holdType)
    {
        m_dialog.InitData(m_pos, 100 + holdType, GemUIDialog.Type.Devour);
    }
}
