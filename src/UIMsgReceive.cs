using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI root's receiver: it holds the panels and services that the game's code reaches through
/// UIMsgReceive.instance and Global.uiMsgReceive.
/// </summary>
public class UIMsgReceive : MonoBehaviour
{
    public static UIMsgReceive instance;
}
