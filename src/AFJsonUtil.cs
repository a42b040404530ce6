/*
 * Reads typed values from JSON assets under Resources/Json and from dictionary-like JSON objects,
 * caching each parsed asset by name in a static dictionary. GetJsonInt, GetJsonFloat and
 * GetJsonString take an asset name, a top-level id and a field key, load or reuse the document
 * through GetJson, then delegate to the typed getters. Every typed getter works from the field's
 * string form, so a missing key or unparsable text yields 0 or an empty string instead of an
 * exception.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// JSON解析工具类
/// </summary>
public class AFJsonUtil
{
    public AFJsonUtil()
    {
    }


    /// <summary>
    /// Keyed by the asset name passed to GetJson. Nothing here removes entries, so a parsed asset
    /// stays cached once stored.
    /// </summary>
    private static Dictionary<string, JsonData> JsonDic = new Dictionary<string, JsonData>();

    // Parse From a IDictionary
    public static int GetInt(JsonData jd, string key, int optResult = 0)
    {

        // Goes through the value's string form, so a key absent from jd reaches AFToInt as null
        // together with the fallback.
        return StringExpand.AFToInt(GetString(jd, key), optResult);
    }
    public static int GetInt(System.Collections.IDictionary jd, string key)
    {
        return GetIntSafe(jd, key);
    }
    public static int GetIntSafe(System.Collections.IDictionary jd, string key)
    {
        // A missing key becomes "0" and a non-integer string fails TryParse; both return 0. For
        // example, a stored 3.5 gives "3.5" and therefore 0.
        string value = GetStringSafe(jd, key, "0");
        int result = 0;
        int.TryParse(value, out result);
        return result;
    }

    public static long GetLong(JsonData jd, string key)
    {
        long result = 0;
        long.TryParse(GetString(jd, key), out result);
        return result;
    }
    public static long GetLong(System.Collections.IDictionary jd, string key)
    {
        long result = 0;
        long.TryParse(GetString(jd, key), out result);
        return result;
    }

    public static float GetFloat(JsonData jd, string key)
    {
        float result = 0;
        float.TryParse(GetString(jd, key), out result);
        return result;
    }
    public static float GetFloat(System.Collections.IDictionary jd, string key)
    {
        float result = 0;
        float.TryParse(GetString(jd, key), out result);
        return result;
    }

    /// <summary>
    /// Unlike the IDictionary overload, this one passes no fallback, so a missing key returns null
    /// rather than an empty string.
    /// </summary>
    public static string GetString(JsonData jd, string key)
    {
        return GetStringSafe(jd, key); ;
    }
    public static string GetString(System.Collections.IDictionary jd, string key)
    {
        return GetStringSafe(jd, key, string.Empty);
    }
    public static string GetStringSafe(System.Collections.IDictionary jd, string key, string optResult = null)
    {
        if (jd.Contains(key))
        {
            return jd[key].ToString();
        }
        return optResult;
    }

    public static int GetJsonInt(string json, string id, string key)
    {
        if (string.IsNullOrEmpty(json) || string.IsNullOrEmpty(id) || string.IsNullOrEmpty(key))
        {
            return 0;
        }

        JsonData jd = GetJson(json);

        if (jd != null)
        {
            JsonDic[json] = jd;

            // The id must be a top-level key of the document; its value is then read as an object
            // holding the field key.
            if (Global.JsonDataContainsKey(jd, id))
            {
                return AFJsonUtil.GetInt(jd[id], key);
            }
        }
        return 0;
    }
    public static float GetJsonFloat(string json, string id, string key)
    {
        if (string.IsNullOrEmpty(json) || string.IsNullOrEmpty(id) || string.IsNullOrEmpty(key))
        {
            return 0;
        }

        JsonData jd = GetJson(json);

        if (jd != null)
        {
            JsonDic[json] = jd;

            if (Global.JsonDataContainsKey(jd, id))
            {
                return AFJsonUtil.GetFloat(jd[id], key);
            }
        }
        return 0;
    }
    public static string GetJsonString(string json, string id, string key)
    {
        if (string.IsNullOrEmpty(json) || string.IsNullOrEmpty(id) || string.IsNullOrEmpty(key))
        {
            return string.Empty;
        }

        JsonData jd = GetJson(json);

        if (jd != null)
        {
            JsonDic[json] = jd;

            if (Global.JsonDataContainsKey(jd, id))
            {
                return AFJsonUtil.GetString(jd[id], key);
            }
        }
        return string.Empty;
    }


    public static JsonData GetJson(string json)
    {
        JsonData jd;
        // A cached name returns without touching Resources. A name whose asset is absent or fails
        // to parse is never cached, so it is looked up again on every call and yields null.
        if (JsonDic.TryGetValue(json, out jd)) return jd;
        var jso = Resources.Load("Json/" + json, typeof(TextAsset)) as TextAsset;
        // A Unity object tests false here when the load found nothing of type TextAsset.
        if (jso)
        {
            try
            {
                jd = JsonMapper.ToObject(jso.text); //解析为JSON数据
                if (jd != null)
                {
                    JsonDic[json] = jd;
                }
            }
            catch
            {

            }
        }
        return jd;
    }

}
