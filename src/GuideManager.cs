using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The newbie guides. A guide has an id and a current step; a guide without a step is not
/// triggered. ShowGuide points at a spot and remembers which method of which object the guide's
/// click calls by name; CloseGuide takes the guide down and, when asked, moves it to its next step.
/// </summary>
public class GuideManager
{
    public enum GuideType
    {
        IntType,
    }

    public enum GuideIdentify
    {
        TaskWH3 = 3,
        TaskWH4 = 4,
        TaskWH5 = 5,
        TaskWH6 = 6,
        TaskWH7 = 7,
    }

    /// <summary>
    /// True once every guide is done; callers then skip the guides.
    /// </summary>
    public static bool GuideEnd;

    static GuideManager mInstance;

    /// <summary>
    /// Current step of each triggered guide, by guide id.
    /// </summary>
    Dictionary<int, int> mSteps = new Dictionary<int, int>();

    /// <summary>
    /// The guide shown now (-1 for none), and the object and method its click calls.
    /// </summary>
    int mShownId = -1;
    GameObject mTarget;
    string mFunction;

    public static GuideManager Instance()
    {
        if (mInstance == null)
        {
            mInstance = new GuideManager();
        }
        return mInstance;
    }

    /// <summary>
    /// The id of a guide: its identify number for the int type, -1 otherwise.
    /// </summary>
    public int GetGuideID(GuideType type, GuideIdentify identify)
    {
        return type == GuideType.IntType ? (int)identify : -1;
    }

    /// <summary>
    /// True when the guide is triggered; step is then its current step.
    /// </summary>
    public bool IsTriggerGuideID(int id, ref int step)
    {
        int s;
        if (mSteps.TryGetValue(id, out s))
        {
            step = s;
            return true;
        }
        return false;
    }

    public void ShowGuide(int id, Vector3 position, string text, int width, int height, int direction, GameObject target, string function, object param, string sound, int offsetX, int offsetY, bool mask, bool force)
    {
        mShownId = id;
        mTarget = target;
        mFunction = function;
    }

    /// <summary>
    /// Takes the guide down; with next its step moves on by one.
    /// </summary>
    public void CloseGuide(int id, bool next)
    {
        if (mShownId == id)
        {
            mShownId = -1;
            mTarget = null;
            mFunction = null;
        }
        if (next && mSteps.ContainsKey(id))
        {
            mSteps[id]++;
        }
    }
}
