using System.Collections.Generic;
using System.IO;
using AFEngine;
using InterMsg;
using UnityEngine;

/// <summary>
/// The forge window's bless page. Its static calls open the forge window on an item: its
/// strengthen, spirit (注灵) or bless (祝福) page, with the item as the window's param. While shown,
/// it hands the PrayEquipt module's replies (16406) to its auto-refine dialog: the refine's result
/// to SetProps, the save's to SetCurrentProps and OnSaveResp.
/// </summary>
public class ForgeUIPanel : MonoBehaviour
{
    public ForgeXiLianSmartDialog m_xilianSmart;

    public static void Cus_Strengthen(InterItem item)
    {
        Open("强化", item);
    }

    public static void Cus_Spirit(InterItem item)
    {
        Open("注灵", item);
    }

    public static void Cus_Pray(InterItem item)
    {
        Open("祝福", item);
    }

    static void Open(string page, InterItem item)
    {
        UIManager.GetInstance().Open("afmenu", new FullShieldWindowMsg("锻造", item, page));
    }

    void OnEnable()
    {
        MsgDispatch.AddListener(Msg.COMMON_LUA_MSG, CommonLuaMsg);
    }

    void OnDisable()
    {
        MsgDispatch.RemoveListener(Msg.COMMON_LUA_MSG, CommonLuaMsg);
    }

    void CommonLuaMsg(object param)
    {
        Dictionary<object, object> m = (Dictionary<object, object>)param;
        if ((int)m["windowid"] != (int)Protocol.MODULEID_PRAYEQUIPT)
            return;
        Stream msg = (Stream)m["msg"];
        switch ((int)m["talkid"])
        {
            case (int)PrayEquiptEvent.EVENT_PRAYEQUIPT_C2S:
                PrayEquiptMsg.Msg_S_C_Pray_Equipt pray = Global.ProtoDeserialize<PrayEquiptMsg.Msg_S_C_Pray_Equipt>(msg);
                m_xilianSmart.SetProps(Props(pray.curList), Props(pray.nextList));
                break;
            case (int)PrayEquiptEvent.EVENT_PRAYEQUIPT_SAVE_C2S:
                m_xilianSmart.SetCurrentProps(Props(Global.ProtoDeserialize<PrayEquiptMsg.Msg_S_C_Pray_Equipt_Arrt_Save>(msg).curList));
                m_xilianSmart.OnSaveResp();
                break;
        }
    }

    static List<EquipProperty> Props(List<PrayEquiptMsg.sPrayEquiptAttr> attrs)
    {
        List<EquipProperty> props = new List<EquipProperty>();
        foreach (PrayEquiptMsg.sPrayEquiptAttr attr in attrs)
            props.Add(new EquipProperty(attr.szName, attr.nValue, attr.nMax > 0 ? attr.nMax : (int?)null, false));
        return props;
    }
}
