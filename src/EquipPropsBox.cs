using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Two columns of equipment attributes: the current ones and the next ones (after a strengthen or
/// a refine). Each attribute is a row made from m_prefab_row under its column, with children
/// "Name" and "Value" (labels); rows are reused from one Set to the next and extra ones hidden.
/// With compare, compareHandler is called for each current row whose attribute has a next row,
/// with both rows and the difference next - current of their totals.
/// </summary>
public class EquipPropsBox : MonoBehaviour
{
    public GameObject m_prefab_row;
    public Transform m_curRoot;
    public Transform m_nextRoot;

    public Action<Transform, Transform, int> compareHandler;

    public List<EquipProperty> curPros = new List<EquipProperty>();
    public List<EquipProperty> nextPros = new List<EquipProperty>();
    public List<GameObject> curPropObjs = new List<GameObject>();
    public List<GameObject> nextPropObjs = new List<GameObject>();

    public void SetCurrent(List<EquipProperty> cur, bool compare)
    {
        curPros = cur;
        ShowRows(m_curRoot, curPros, curPropObjs);
        if (compare)
        {
            Compare();
        }
    }

    public void Set(List<EquipProperty> cur, List<EquipProperty> next, bool compare)
    {
        nextPros = next;
        ShowRows(m_nextRoot, nextPros, nextPropObjs);
        SetCurrent(cur, compare);
    }

    public void ClearNext()
    {
        nextPros = new List<EquipProperty>();
        ShowRows(m_nextRoot, nextPros, nextPropObjs);
    }

    public void Clear()
    {
        curPros = new List<EquipProperty>();
        ShowRows(m_curRoot, curPros, curPropObjs);
        ClearNext();
    }

    void ShowRows(Transform root, List<EquipProperty> props, List<GameObject> rows)
    {
        for (int i = 0; i < props.Count; i++)
        {
            if (i >= rows.Count)
            {
                rows.Add(NGUITools.AddChild(root.gameObject, m_prefab_row));
            }
            GameObject row = rows[i];
            row.SetActive(true);
            row.transform.Find("Name").GetComponent<UILabel>().text = props[i].name;
            row.transform.Find("Value").GetComponent<UILabel>().text = props[i].ValueText;
        }
        for (int i = props.Count; i < rows.Count; i++)
        {
            rows[i].SetActive(false);
        }
    }

    void Compare()
    {
        if (compareHandler == null)
        {
            return;
        }
        for (int i = 0; i < curPros.Count; i++)
        {
            int index = nextPros.IndexOf(EquipProperty.FindPropFromListByName(nextPros, curPros[i].name));
            if (index >= 0)
            {
                compareHandler(curPropObjs[i].transform, nextPropObjs[index].transform, nextPros[index].Total - curPros[i].Total);
            }
        }
    }
}
