using InterMsg;
using UnityEngine;

/// <summary>
/// An item cell of the treasure results: the icon and the quality frame of an item type, loaded
/// from the game's data files ("data/i/" + icon id, "data/i/eq" + quality). Loading shows until
/// the definition has come.
/// </summary>
public class Treasure_ResultItem : MonoBehaviour
{
    public UITexture ico;
    public UITexture Quality;
    public GameObject Loading;

    protected int m_typeId;

    public void init(int typeId)
    {
        m_typeId = typeId;
        Loading.SetActive(true);
        EquipUtil.GetDesp(typeId, (def, param) =>
        {
            if (m_typeId != typeId)
            {
                return;
            }
            Loading.SetActive(false);
            Load("data/i/" + def.mIconID.tran() + ".png", ico, typeId);
            Load("data/i/eq" + def.mQuality + ".png", Quality, typeId);
        });
    }

    void Load(string path, UITexture tex, int typeId)
    {
        Global.netload.LoadData(path, (res, param) =>
        {
            if (m_typeId == typeId && res != null)
            {
                tex.mainTexture = Global.byte2texture((byte[])res);
            }
        });
    }
}
