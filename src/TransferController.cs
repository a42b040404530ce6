/*
 * Fills a teleport menu from a server message and sends fly requests when an entry is clicked.
 * Init reads the stream passed to it and puts the first four maps into the fixed mainMap labels.
 * It puts the rest into Maps rows under mapGrid, reusing rows in mapList before creating new ones.
 * The click handlers read the destination from the clicked object's name, which Init and
 * Maps.SetData write from the map index. While enabled, the component listens for message 16128
 * and closes the menu when it arrives. ClickToFly also builds a link string and passes it to the
 * XmlDataParse found in Start.
 */
using System;
using System.IO;
using AFEngine;
using Com.Game.Module;
using System.Collections.Generic;
using Com.Game.Manager;
using UnityEngine;
using Com.Game.Utils;
using Com.Game.Data;
using Com.Game.Message;
using Com.Game.Protocol;
using DG.Tweening;

public class TransferController : CustomBehavior
{
    public List<UILabel> mainMap;

    public Transform mapGrid;

    public Maps mapPrefab;

    XmlDataParse _xmlDataParse;

    List<Maps> mapList = new List<Maps>();

    /// <summary>
    /// Starts at -1, which ClickToFly's switch sends to the default branch. That branch logs and
    /// adds no prefix.
    /// </summary>
    int mState = -1;

    void Start()
    {
        _xmlDataParse = GameObject.Find("Game").GetComponent<XmlDataParse>();
    }
    void OnEnable()
    {
        // Registered only while enabled; OnDisable removes it, so the listener is never registered
        // twice.
        MsgDispatch.AddListener(16128, OnMapEnter);
    }

    void OnDisable()
    {
        MsgDispatch.RemoveListener(16128, OnMapEnter);
    }

    void OnMapEnter(object param)
    {
        Close();
    }

    public override void Init(object param)
    {
        // Hides every row first, so rows beyond the new list's length stay hidden. SetData
        // reactivates the rows that are used.
        foreach (Maps mapItem in mapList)
        {
            mapItem.gameObject.SetActive(false);
        }

        Stream stream = (Stream)param;
        Common.Msg_S_C_Common_Send_Fly_Map_Info msg = Global.ProtoDeserialize<Common.Msg_S_C_Common_Send_Fly_Map_Info>(stream);
        List<Common.sCommonFlyMapInfo> list = msg.mapList;
        for (int i = 0; i < list.Count; i++)
        {
            // Entries 0 to 3 go to the fixed labels, so mainMap needs as many labels as there are
            // entries, up to four. The map index is stored as the label's parent's name.
            if (i < 4)
            {
                mainMap[i].text = "[u]" + list[i].strMapName + "[/u]";
                mainMap[i].transform.parent.name = list[i].nIndex + "";
            }
            else
            {
                // Entry i goes to row i - 4; for example, entry 6 fills mapList[2]. A new row is
                // created only when the list has run out of rows.
                if (i - 4 < mapList.Count)
                {
                    mapList[i - 4].SetData(list[i].strMapName, list[i].nLevel, list[i].nRebornLevel, list[i].nIndex);
                }
                else
                {
                    Maps mapItem = Instantiate(mapPrefab);
                    mapItem.transform.parent = mapGrid;
                    mapItem.transform.localScale = Vector3.one;
                    // The height comes from nIndex, not from i: index 5 sits at y 0 and index 7 at
                    // y -88, with 44 units per step. Reused rows keep the position they got when
                    // they were created.
                    mapItem.transform.localPosition = new Vector3(0, -44 * (list[i].nIndex - 5), 0);
                    mapItem.SetData(list[i].strMapName, list[i].nLevel, list[i].nRebornLevel, list[i].nIndex);
                    mapItem.gameObject.SetActive(true);
                    mapList.Add(mapItem);
                }
            }
        }
    }

    public void ClickFlyButton(GameObject sender)
    {
        Common.Msg_C_S_Common_Fly_To_Map msg = new Common.Msg_C_S_Common_Fly_To_Map();
        // The sender's name must be an integer, as written from nIndex by Init or SetData.
        msg.nIndex = int.Parse(sender.name);
        Global.SendLuaMsg("Common", 102, msg);
        Global.OpenCloseSound();
    }

    /// <summary>
    /// 弹窗传送点击
    /// </summary>
    public void ClickToFly(GameObject sender)
    {
        if (sender != null)
        {
            Global.OpenCloseSound();
            string[] names = sender.name.Split('_');
            // Names without an underscore are ignored after the sound plays. Otherwise the link
            // becomes "event:", plus a prefix chosen by mState, plus the part after the first
            // underscore.
            if (names.Length > 1)
            {
                string strVar = "event:";
                switch (mState)
                {
                    case 0:
                        strVar += "talk_";
                        break;
                    case 1:
                        strVar += "itemtalk_";
                        break;
                    default:
                        Debug.Log("mTransferStateError!!!");
                        break;
                }

                strVar += names[1];
                // The fly effect plays unless the sender's grandparent is named "3_FB". It also
                // does not play when there is no grandparent.
                if (sender.transform.parent != null && sender.transform.parent.parent != null)
                {
                    Transform ReSetNGUIFatherParent = sender.transform.parent.parent;
                    if (ReSetNGUIFatherParent != null && ReSetNGUIFatherParent.name != "3_FB")
                    {
                        _xmlDataParse.PlayFlyEffect();
                    }
                }

                _xmlDataParse.ParseLinkText(strVar, string.Empty, false, 0, false);
                Close();
            }
        }
    }

    void Close()
    {
        UIManager.GetInstance().Close("afmenu");
    }
}
