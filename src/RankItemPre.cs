using UnityEngine;

/// <summary>
/// One row of an activity's rank list: place, player name and the value ranked.
/// </summary>
public class RankItemPre : MonoBehaviour
{
    public UILabel rank;
    public UILabel playerName;
    public UILabel value;

    public void SetData(WonderfulAct.sRankInfo info)
    {
        rank.text = info.nRank.ToString();
        playerName.text = info.strName;
        value.text = info.strValue;
    }
}
