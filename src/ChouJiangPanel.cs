using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The prize wheel of the events panel: its slots, the text of the activity, and a log of the
/// prizes won on the server, one row each under textGrid.
/// </summary>
public class ChouJiangPanel : MonoBehaviour
{
    public UILabel desp;
    public GameObject[] slots;
    public GameObject logPre;
    public UIGrid textGrid;
    public List<GameObject> logItem = new List<GameObject>();
    /// <summary>
    /// Set when the wheel is opened anew; the next wheel info then fills the log from its records.
    /// </summary>
    public bool firstUpdate;
    private WonderfulAct.Msg_S_C_Luck_Round_Info mInfo;

    public void SetDataInfo(Stream stream)
    {
        mInfo = Global.ProtoDeserialize<WonderfulAct.Msg_S_C_Luck_Round_Info>(stream);
        desp.text = mInfo.strActDesc;
        if (firstUpdate)
        {
            firstUpdate = false;
            AddLog(mInfo.awardlist);
        }
    }

    /// <summary>
    /// Lights the slot the server picked.
    /// </summary>
    public void StartChouJiang(int posId)
    {
        for (int i = 0; i < slots.Length && mInfo != null && i < mInfo.lucklist.Count; i++)
        {
            slots[i].SetActive(mInfo.lucklist[i].nPosId == posId);
        }
    }

    public void LoginZhongJiang(WonderfulAct.Msg_S_C_Add_Server_Log msg)
    {
        AddLog(msg.awardlist);
    }

    private void AddLog(List<WonderfulAct.sAwardRecord> records)
    {
        foreach (WonderfulAct.sAwardRecord record in records)
        {
            GameObject go = Instantiate(logPre) as GameObject;
            go.transform.parent = textGrid.transform;
            go.transform.localScale = Vector3.one;
            go.GetComponent<UILabel>().text = record.strRecord;
            go.SetActive(true);
            logItem.Add(go);
        }
        textGrid.Reposition();
    }
}
