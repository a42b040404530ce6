/*
 * Fills one map row: the name underlined, a requirement shown as a level or a reborn level, and
 * the object renamed to the index; the row is then shown.
 */
using Com.Game.Utils;
using UnityEngine;

public class Maps : MonoBehaviour
{
    public UILabel mapNameLabel;
    public UILabel limitLevelLabel;

    public void SetData(string mapName, int lv, int rebornLv,int indexName)
    {
        mapNameLabel.text = "[u]" + mapName + "[/u]";
        // lv takes precedence. Only when it is 0 or less is rebornLv shown, with the "转" suffix
        // instead of "级".
        if (lv > 0)
        {
            limitLevelLabel.text = lv + "级";
        }
        else
        {
            limitLevelLabel.text = rebornLv + "转";
        }
        transform.name = indexName.ToString();
        this.gameObject.SetActive(true);
    }
}
