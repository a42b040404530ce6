using System.Collections.Generic;

/// <summary>
/// Red-dot statuses under keys that form a tree by "/" ("-4/0" is slot 0 of position -4). A
/// key's total is its own status plus those of every key below it, so a position lights when any
/// of its slots does.
/// </summary>
public class NoticeTree
{
    private Dictionary<string, int> m_status = new Dictionary<string, int>();

    public void SetStatus(int status, string key)
    {
        m_status[key] = status;
    }

    public int GetTotalStatus(string key)
    {
        int total = 0;
        foreach (KeyValuePair<string, int> kvp in m_status)
        {
            if (kvp.Key == key || kvp.Key.StartsWith(key + "/"))
            {
                total += kvp.Value;
            }
        }
        return total;
    }
}
