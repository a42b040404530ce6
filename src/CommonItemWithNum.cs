using UnityEngine;

/// <summary>
/// A material cell: the item with "have/need" under it, green when the bag holds enough, red when
/// not. IsEnough answers from the bag at the time it is asked.
/// </summary>
public class CommonItemWithNum : CommonItem
{
    public UILabel m_lbl_num;

    protected int m_needNum;

    public bool IsEnough
    {
        get { return m_typeId > 0 && ItemUtil.CountItemNumber(m_typeId) >= m_needNum; }
    }

    public void SetNeedNum(int num)
    {
        m_needNum = num;
        if (m_lbl_num != null)
        {
            m_lbl_num.text = (IsEnough ? "[00FF00]" : "[FF0000]") + ItemUtil.CountItemNumber(m_typeId) + "/" + num + "[-]";
        }
    }
}
