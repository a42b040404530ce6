/*
 * Keeps two static lookup tables that every instance shares. Start fills I_Color, which maps field
 * keys to hex colour strings. CoordinateDate maps an int ID to a Vector2 and is loaded once from a
 * versioned text file. LoadEquipInside starts the loading coroutine unless the table already has
 * data. The coroutine fetches the remote version number and compares it with the cached one. When
 * the cache is missing, unreadable or older, it downloads the data and writes both files to the
 * cache; otherwise it reads the cached data. Records are separated by ';' and their fields by '#',
 * in the order ID, first value, second value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;

public class coordinate : MonoBehaviour
{
    /// <summary>
    /// The key is the record's first field; x holds the second field and y the third.
    /// </summary>
    public static Dictionary<int, Vector2> CoordinateDate = new Dictionary<int, Vector2>();
    public static Dictionary<string, string> I_Color = new Dictionary<string, string>();

    /// <summary>
    /// Every key is rewritten each time any instance starts.
    /// </summary>
    void Start()
    {
        I_Color["i_name"] = "fedc33";
        I_Color["i_name_upgrade_lv"] = "ffffff";
        I_Color["i_weight"] = "ffffff";
        I_Color["i_flag"] = "ccbb77";
        I_Color["i_sell_price"] = "dc9855";
        I_Color["i_desp"] = "ffff00";
        I_Color["i_need_ok"] = "00ff00";
        I_Color["i_need_fail"] = "ff0000";
        I_Color["i_duration"] = "ffffff";
        I_Color["i_domain_base"] = "87ba55";
        I_Color["i_value_base"] = "ffffff";
        I_Color["i_validate"] = "ffffff";
        I_Color["i_upgrade_star"] = "ffff00";
        I_Color["i_value_add"] = "3386b9";
        I_Color["i_domain_adv"] = "ed6655";
        I_Color["i_value_jiping"] = "3386b9";
        I_Color["i_value_upgrade"] = "87ba55";
        I_Color["i_title_upgrade"] = "ccbb77";
        I_Color["i_title_jiping"] = "ccbb77";
        I_Color["i_title_plus_succ"] = "ffff00";
        I_Color["i_title_plus_fail"] = "aaaaaa";
        I_Color["i_value_plus_succ"] = "ffffff";
        I_Color["i_value_plus_fail"] = "aaaaaa";
        I_Color["i_domain_plus_succ"] = "ffff00";
        I_Color["i_domain_plus_fail"] = "aaaaaa";
        I_Color["i_invalidate"] = "ffffff";
        I_Color["i_power"] = "ff9900";
    }

    public void LoadEquipInside()
    {
        // A non-empty table counts as loaded, so after one successful load no further loading
        // happens.
        if (CoordinateDate.Count > 0)
        {
            return;
        }
        // Stopping by name first keeps this component from running two copies of the loader.
        StopCoroutine("NetLoadEquipInside");
        StartCoroutine("NetLoadEquipInside");
    }

    IEnumerator NetLoadEquipInside()
    {
        WWW GetNetVer = new WWW("http://" + Global.GetBestIP() + "/asset/wzzb/data/xml/EquipInside/EquipInsideVer.txt");
        // Its bytes are used twice: for the version comparison and, after a fresh download, as the
        // cached version file.
        yield return GetNetVer;

        bool loadNetData = false;
        // When there is no cached version file, the data is always downloaded.
        if (File.Exists(Global.APP_Path + "/cache/xml/EquipInside/EquipInsideVer.txt"))
        {
            WWW GetLocalVer = new WWW("file://" + Global.APP_Path + "/cache/xml/EquipInside/EquipInsideVer.txt");
            yield return GetLocalVer;
            if (GetLocalVer.error != null)
            {
                loadNetData = true;
            }
            else
            {
                try
                {
                    int iNetVer = 0;
                    int iLocalVer = 0;
                    // Empty or unparsable text leaves a version at 0. For example, remote "12"
                    // against local "11" triggers a download, while equal versions, or a newer
                    // local version, read the cache.
                    if (Encoding.UTF8.GetString(GetNetVer.bytes, 0, GetNetVer.bytes.Length) != string.Empty)
                    {
                        int.TryParse(Encoding.UTF8.GetString(GetNetVer.bytes, 0, GetNetVer.bytes.Length), out iNetVer);
                    }
                    if (Encoding.UTF8.GetString(GetLocalVer.bytes, 0, GetLocalVer.bytes.Length) != string.Empty)
                    {
                        int.TryParse(Encoding.UTF8.GetString(GetLocalVer.bytes, 0, GetLocalVer.bytes.Length), out iLocalVer);
                    }
                    if (iNetVer > iLocalVer)
                    {
                        loadNetData = true;
                    }
                }
                catch (Exception)
                {
                    // Any failure while comparing versions falls back to downloading.
                    loadNetData = true;
                }
            }
        }
        else
        {
            loadNetData = true;
        }
        if (loadNetData)
        {
            WWW www = new WWW("http://" + Global.GetBestIP() + "/asset/wzzb/data/xml/EquipInside/EquipInside.txt");
            yield return www;

            if (www.error != null)
            {
                // After a failed download it waits 5 seconds and starts a fresh copy of this
                // coroutine; the current copy then ends. Retries continue until a download
                // succeeds.
                yield return new WaitForSeconds(5.0f);
                StartCoroutine("NetLoadEquipInside");
            }
            else
            {
                string textString = www.text;
                string[] tempString = textString.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                string[] tempString1;
                int ID = 0;
                int Length = 0;
                int Width = 0;

                // Walks the records from last to first, so when an ID repeats, the earliest record
                // overwrites the later ones. For "5#10#20;5#30#40", ID 5 ends as (10, 20).
                for (int i = tempString.Length - 1; i >= 0; i--)
                {
                    tempString1 = tempString[i].Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                    // A field that does not parse is stored as 0.
                    int.TryParse(tempString1[0], out ID);
                    int.TryParse(tempString1[1], out Length);
                    int.TryParse(tempString1[2], out Width);

                    CoordinateDate[ID] = new Vector2(Length, Width);
                }

                // Saving the version together with the data makes the next run's comparison come
                // out equal, so it reads the cache.
                Global.WriteBytes(Global.APP_Path + "/cache/xml/EquipInside/EquipInsideVer.txt", GetNetVer.bytes);
                Global.WriteBytes(Global.APP_Path + "/cache/xml/EquipInside/EquipInside.txt", www.bytes);
            }
        }
        else
        {
            WWW www = new WWW("file://" + Global.APP_Path + "/cache/xml/EquipInside/EquipInside.txt");
            yield return www;

            // When the cache cannot be read, the table stays empty, so a later LoadEquipInside
            // call tries again.
            if (www.error == null)
            {
                string textString = www.text;
                string[] tempString = textString.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                string[] tempString1;
                int ID = 0;
                int Length = 0;
                int Width = 0;

                for (int i = tempString.Length - 1; i >= 0; i--)
                {
                    tempString1 = tempString[i].Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                    int.TryParse(tempString1[0], out ID);
                    int.TryParse(tempString1[1], out Length);
                    int.TryParse(tempString1[2], out Width);

                    CoordinateDate[ID] = new Vector2(Length, Width);
                }
            }
        }
    }
}
