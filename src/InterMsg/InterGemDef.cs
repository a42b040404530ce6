/*
 * Keeps a static table of gem definitions keyed by id, filled from a JSON resource. LoadData asks
 * Global.netload for the file. Its load callback parses each top-level value with Parse and stores
 * it through AddData. GetData and IsMaxGem read that table, and until a load finishes GetData
 * returns null for every id.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace InterMsg
{
    public class InterGemDef
    {
        /// <summary>
        /// Set only after the whole file has parsed without an exception, and reset on failure.
        /// </summary>
        private static bool isLoaded = false;
        private static Dictionary<int, InterGemDef> dataMap = new Dictionary<int, InterGemDef>();

        public int id;
        public int type;
        public string name;
        public int level;
        public int next_id;
        public int exp;
        public int give_exp;
        public int attmin;
        public int attmax;
        public int acmin;
        public int acmax;
        public int macmin;
        public int macmax;
        public int hp;

        public static bool IsLoaded { get { return isLoaded; } }

        /// <summary>
        /// A gem whose next_id is 0 or negative has no next level; an unknown id returns false.
        /// </summary>
        public static bool IsMaxGem(int typeId)
        {
            var data = GetData(typeId);
            if (data != null)
            {
                return data.next_id <= 0;
            }
            return false;
        }

        /// <summary>
        /// On a duplicate id the first definition stays and later ones are dropped.
        /// </summary>
        private static void AddData(InterGemDef gemData)
        {
            if (!dataMap.ContainsKey(gemData.id))
            {
                dataMap.Add(gemData.id, gemData);
            }
        }

        public static InterGemDef GetData(int typeId)
        {
            if (dataMap.ContainsKey(typeId))
            {
                return dataMap[typeId];
            }
            return null;
        }

        /// <summary>
        /// When the table is already loaded and reload is false, loadDone runs at once. Otherwise
        /// loadDone runs only inside the callback after a successful parse. If the resource is not
        /// a TextAsset or parsing throws, loadDone is never called.
        /// </summary>
        public static void LoadData(System.Action loadDone, bool reload = false)
        {
            if (!IsLoaded || reload)
            {
                string file_name = Global.ASSERT_PATH + "gemstonedef.winner";
                Global.netload.LoadResource(file_name, (obj, param) =>
                {
                    TextAsset content = obj as TextAsset;
                    if (content != null)
                    {
                        JsonData data = JsonMapper.ToObject(content.text);
                        try
                        {
                            // The old table is cleared only here, once new content has arrived, so
                            // during a reload GetData keeps answering from the previous data.
                            dataMap.Clear();
                            // Top-level keys are not used; each entry's id comes from its own "id"
                            // field.
                            foreach (string key in ((IDictionary)data).Keys)
                            {
                                AddData(Parse(data[key]));
                            }
                            isLoaded = true;
                            if (loadDone != null)
                            {
                                loadDone();
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure leaves an empty table rather than a partial one.
                            dataMap.Clear();
                            isLoaded = false;
                            Debug.LogError(ex);
                        }
                    }
                });
            }
            else if (IsLoaded)
            {
                if (loadDone != null)
                {
                    loadDone();
                }
            }
        }

        /// <summary>
        /// Returns null when obj is not a dictionary.
        /// </summary>
        public static InterGemDef Parse(System.Object obj)
        {
            IDictionary info = obj as IDictionary;
            if (info != null)
            {
                var data = new InterGemDef();
                // Every field must be present, and every field except name must hold integer text.
                // A value such as "1.5" makes int.Parse throw, which LoadData turns into an empty
                // table.
                int id = int.Parse(info["id"].ToString());
                int type = int.Parse(info["type"].ToString());
                int level = int.Parse(info["level"].ToString());
                int next_id = int.Parse(info["next_id"].ToString());
                int exp = int.Parse(info["exp"].ToString());
                int give_exp = int.Parse(info["give_exp"].ToString());
                int attmin = int.Parse(info["attmin"].ToString());
                int attmax = int.Parse(info["attmax"].ToString());
                int acmin = int.Parse(info["acmin"].ToString());
                int acmax = int.Parse(info["acmax"].ToString());
                int macmin = int.Parse(info["macmin"].ToString());
                int macmax = int.Parse(info["macmax"].ToString());
                string name = info["name"].ToString();
                int hp = int.Parse(info["hp"].ToString());

                data.id = id;
                data.type = type;
                data.level = level;
                data.next_id = next_id;
                data.exp = exp;
                data.give_exp = give_exp;
                data.attmin = attmin;
                data.attmax = attmax;
                data.acmin = acmin;
                data.acmax = acmax;
                data.macmin = macmin;
                data.macmax = macmax;
				data.hp = hp;
                data.name = name;
                return data;
            }
            return null;
        }
    }
}
