using UnityEngine;

/// <summary>
/// One grade row of a graded activity: its text and a claim button, active only while the grade
/// can be claimed (state 1); state 2 shows it as claimed.
/// </summary>
public class ItemPreVer : MonoBehaviour
{
    public UILabel desp;
    public UILabel btnLabel;
    public UISprite btnSp;
    private WonderfulAct.sActGradeInfo mInfo;
    private int mActType;

    public void SetData(WonderfulAct.sActGradeInfo info, int actType)
    {
        mInfo = info;
        mActType = actType;
        desp.text = info.strDesc;
        btnLabel.text = info.nState == 2 ? "已领取" : "领取";
        btnSp.spriteName = info.nState == 1 ? "button_1" : "button_3";
        btnSp.GetComponent<BoxCollider>().enabled = info.nState == 1;
    }

    public void OnLingQuClick()
    {
        Global.OpenCloseSound();
        WonderfulAct.Msg_C_S_Get_Award msg = new WonderfulAct.Msg_C_S_Get_Award();
        msg.nType = mActType;
        msg.nValue = mInfo.nValue;
        Global.SendLuaMsg<WonderfulAct.Msg_C_S_Get_Award>("WonderfulAct", WonderfulActLuaMsgID.LuaMsgID_Req_Get_Award, msg);
    }
}
