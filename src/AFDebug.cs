/*
 * Shows debug text received through the message dispatcher on a label that fades out after three
 * seconds without new messages. OnEnable deactivates the object immediately, so OnDisable runs and
 * removes the listeners for debug text and window placement.
 */
using UnityEngine;

public class AFDebug : MonoBehaviour {

    public UILabel DebugLabel;

    void OnEnable()
    {
        gameObject.SetActive(false);
    }

	void OnDisable()
    {
        AFEngine.MsgDispatch.RemoveListener((int)GameShare.eMsgType.AF_MSG_DEBUG, DebugLog);
        AFEngine.MsgDispatch.RemoveListener((int)GameShare.eMsgType.UI_MSG_SOURCE_WINDOW, InitPos);
	}

    void DebugLog(object debug)
    {
        DebugLabel.alpha = 1;
        if (string.IsNullOrEmpty(DebugLabel.text))
        {
            DebugLabel.text += "Debug : " + (string)debug;
        }
        else
        {
            // Once the accumulated text exceeds 500 characters it is wiped before appending, so
            // only the newest line remains.
            if (DebugLabel.text.Length > 500)
            {
                DebugLabel.text=string.Empty;
            }
            DebugLabel.text += "\nDebug : " + (string)debug;
        }
        
        CancelInvoke("HideLabel");
        // Each message restarts the fade. After 3 s, alpha drops 0.15 every 0.1 s: from 1 it goes
        // below zero on the seventh step, and the next tick clears the text.
        InvokeRepeating("HideLabel", 3f, 0.1f);
    }
    void HideLabel()
    {
        if (DebugLabel.alpha > 0f)
        {
            DebugLabel.alpha -= 0.15f;
        }
        else
        {
            CancelInvoke("HideLabel");
            DebugLabel.alpha = 0;
            DebugLabel.text = string.Empty;
        }
    }

    void InitPos(object param = null)
    {
        // Places the object 15 units from the negated anchor position on both the x and y axes.
        transform.localPosition = new Vector3(15f - Global.mRTAnchor.transform.localPosition.x,
                                                            15f - Global.mRTAnchor.transform.localPosition.y, 0);
    }
}
