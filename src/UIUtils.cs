using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI list helpers.
/// </summary>
public static class UIUtils
{
    /// <summary>
    /// Shows one cell per data entry under root, in order: the cells already in items are reused,
    /// missing ones are made from prefab (onCreate is called on each new cell), and cells beyond
    /// the data are hidden. set fills cell i from data i. With reposition the UIGrid on root lays
    /// the cells out again.
    /// </summary>
    public static void SetUIItemList<TData, TItem>(Transform root, TItem prefab, List<TData> datas, ref List<TItem> items, Action<TData, TItem, int> set, Action<TItem> onCreate = null, bool reposition = false) where TItem : Component
    {
        if (items == null)
        {
            items = new List<TItem>();
        }
        for (int i = 0; i < datas.Count; i++)
        {
            if (i >= items.Count)
            {
                TItem item = NGUITools.AddChild(root.gameObject, prefab.gameObject).GetComponent<TItem>();
                items.Add(item);
                if (onCreate != null)
                {
                    onCreate(item);
                }
            }
            items[i].gameObject.SetActive(true);
            set(datas[i], items[i], i);
        }
        for (int i = datas.Count; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(false);
        }
        if (reposition)
        {
            UIGrid grid = root.GetComponent<UIGrid>();
            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }
}
