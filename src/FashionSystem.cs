using System.Collections;
using System.Collections.Generic;
using InterMsg;

/// <summary>
/// The fashion catalogue, from the config "fashion_config" (Resources/Json): an object keyed by
/// the fashions' type ids, in list order, each with "buy" 1 when the currency shop sells it.
/// FashionList gives each as {"id": type id, "buy": bool, "def": its InterItemDef}. Only fashions
/// whose definition the client holds are listed; the others are asked of the server and listed
/// once it has answered.
/// </summary>
public static class FashionSystem
{
    public const string CONFIG = "fashion_config";

    public static List<Dictionary<string, object>> FashionList
    {
        get
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            JsonData config = AFJsonUtil.GetJson(CONFIG);
            if (config == null)
            {
                return list;
            }
            foreach (string key in ((IDictionary)config).Keys)
            {
                int id = int.Parse(key);
                InterItemDef def;
                bool found;
                lock (Global.mInterClient.mItemDesp2)
                {
                    found = Global.mInterClient.mItemDesp2.TryGetValue(id, out def);
                }
                if (!found)
                {
                    EquipUtil.GetDesp(id, (d, p) => { });
                    continue;
                }
                Dictionary<string, object> fashion = new Dictionary<string, object>();
                fashion["id"] = id;
                fashion["buy"] = AFJsonUtil.GetInt(config[key], "buy") == 1;
                fashion["def"] = def;
                list.Add(fashion);
            }
            return list;
        }
    }
}
