using System.Collections.Generic;

/// <summary>
/// Turns ids into their text for file names such as "data/i/" + id + ".png", keeping each text so
/// that redrawing icons does not make new strings.
/// </summary>
public static class ToolsID2String
{
    private static Dictionary<int, string> mTexts = new Dictionary<int, string>();

    public static string tran(this int id)
    {
        lock (mTexts)
        {
            string text;
            if (!mTexts.TryGetValue(id, out text))
            {
                text = id.ToString();
                mTexts[id] = text;
            }
            return text;
        }
    }
}
