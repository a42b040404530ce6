/*
 * Holds title definitions in a static map keyed by id, loaded from a JSON text asset. LoadData
 * starts the asynchronous load, and MakeTitleDefs rebuilds the map from the parsed object. GetData
 * and AllData read the map, so callers should wait for the loadDone callback or check IsLoaded
 * first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TitleDef
{
	private static Dictionary<int, TitleDef> dataMap = new Dictionary<int, TitleDef>();

	private static bool isLoaded = false;

	public int id;

	public string name;

	public string getWay;

	public string descrption;

	public string time;

	public string picName;

	public static bool IsLoaded
	{
		get
		{
			return TitleDef.isLoaded;
		}
	}

	public static IEnumerable<TitleDef> AllData
	{
		get
		{
			return TitleDef.dataMap.Values;
		}
	}

	public static TitleDef GetData(int id)
	{
		if (TitleDef.dataMap.ContainsKey(id))
		{
			return TitleDef.dataMap[id];
		}
		// Unknown ids return null.
		return null;
	}

	public static void LoadData(Action loadDone, bool reload = false)
	{
		// Loads when nothing is loaded yet or a reload is requested. Otherwise loadDone runs at
		// once, before LoadData returns.
		if (!TitleDef.IsLoaded || reload)
		{
			string fileName = Global.ASSERT_PATH + "titledef.winner";
			Global.netload.LoadResource(fileName, delegate(object res, object param)
			{
				bool flag = TitleDef.MakeTitleDefs(res);
				// A failed parse sets isLoaded to false and skips loadDone, so a caller waiting on
				// it gets no callback.
				TitleDef.isLoaded = flag;
				if (flag && loadDone != null)
				{
					loadDone.Invoke();
				}
			}, null, false);
		}
		else if (TitleDef.IsLoaded && loadDone != null)
		{
			loadDone.Invoke();
		}
	}

	private static bool MakeTitleDefs(object retVal)
	{
		if (retVal == null)
		{
			return false;
		}
		bool result;
		try
		{
			JsonData jsonData = JsonMapper.ToObject((retVal as TextAsset).text);
			if (jsonData == null)
			{
				result = false;
			}
			else
			{
				// The map is cleared before entries are parsed. If an entry throws, the entries
				// added so far stay in the map and the method returns false.
				TitleDef.dataMap.Clear();
				foreach (string text in ((IDictionary)jsonData).Keys)
				{
					TitleDef titleDef = TitleDef.MakeTitleDef(jsonData[text]);
					// On a duplicate id, the first entry is kept and the later one is only logged.
					if (!TitleDef.dataMap.ContainsKey(titleDef.id))
					{
						TitleDef.dataMap.Add(titleDef.id, titleDef);
					}
					else
					{
						Debug.LogError("MakeTitleDefs: Same key exist.");
					}
				}
				result = true;
			}
		}
		catch (Exception ex)
		{
			Debug.LogError(ex.Message + "\n" + retVal.ToString());
			result = false;
		}
		return result;
	}

	private static TitleDef MakeTitleDef(JsonData jdTitle)
	{
		// A non-numeric ID makes int.Parse throw, which fails the whole load through the catch in
		// MakeTitleDefs.
		return new TitleDef
		{
			id = int.Parse(jdTitle["ID"].ToString()),
			name = jdTitle["Name"].ToString(),
			getWay = jdTitle["GetWay"].ToString(),
			descrption = jdTitle["Description"].ToString(),
			time = jdTitle["time"].ToString(),
			picName = jdTitle["picname"].ToString()
		};
	}
}
