/*
 * Drives one rune socket in the rune panel. Init takes the socket's server state and sets the
 * lock, the button text and colour, the click handlers, the red-point marker, and the quality and
 * icon textures. Texture loads go to a callback supplied by the caller. The quality and icon ids
 * are cached so a repeated Init for the same rune does not reload them. A click on the button is
 * not handled here: it is broadcast as "Hole_Click" with the socket info. A click on the icon
 * opens the rune tip with the rune's experience values.
 */
using AFEngine;
using System.Collections.Generic;
using UnityEngine;

public class sjRuneHole : MonoBehaviour
{
    public GameObject BG;
    public GameObject Button;
    public GameObject Lock;

    public UITexture Qua;
    public UITexture Icon;
    public UILabel ButtonFont;

    public GameObject RP;

    public sjRuneUITipsPanel mTip;

    public UILabel IconLab;

    void Awake()
    {
        // The red-point message carries a socket position; every socket receives it and filters by
        // its own position.
        MsgDispatch.AddListener("RUNE_FRESH_RP", RUNE_FRESH_RP);
    }

    void OnDestroy()
    {
        MsgDispatch.RemoveListener("RUNE_FRESH_RP", RUNE_FRESH_RP);
    }

    FuWenMsg.sFuWenPosInfo mInfo;

    int cacheQua;
    int cacheID;

    public void Init(FuWenMsg.sFuWenPosInfo info, LoadCallback callBack)
    {
        mInfo = info;

        // Both handlers are cleared first so a socket that becomes locked, or empty, does not keep
        // a handler from its previous state.
        UIEventListener.Get(BG).onClick = null;
        UIEventListener.Get(Button).onClick = null;

        if(mInfo == null)
        {
            return;
        }

        // The button label's parent is expected to have a child named "Sprite", which is hidden
        // while the socket is locked.
        GameObject _sprite_1 = ButtonFont.transform.parent.Find("Sprite").gameObject;
        if (mInfo.nOpenState == 0)
        {
            Lock.AFShow();
            if(IconLab != null)
            {
                IconLab.gameObject.AFHide();
            }
            ButtonFont.color = Color.red;
            // Unlock requirements come from "fuwen_open_config", keyed by socket position; a level
            // of 0 or below omits the level from the text.
            int _rank = AFJsonUtil.GetJsonInt("fuwen_open_config", mInfo.nPos.ToString(), "wuhun_rank");
            int _nLevel = AFJsonUtil.GetJsonInt("fuwen_open_config", mInfo.nPos.ToString(), "wuhun_level");
            if (_nLevel > 0)
            {
                ButtonFont.text = "武魂" + _rank + "阶" + _nLevel + "级解锁";
            }
            else
            {
                ButtonFont.text = "武魂" + _rank + "阶解锁";
            }
            _sprite_1.AFHide();
            // Turning off the press scale, with no click handler set, makes the locked button
            // inert.
            Button.GetComponent<UIButtonScale>().enabled = false;
        }
        else
        {
            Lock.AFHide();
            // The colour components are bytes divided by 255, since Unity colours range from 0 to
            // 1.
            ButtonFont.color = new Color(255 / 255f, 239 / 255f, 201 / 255f);
            if (mInfo.nFuWenId == 0)
            {
                ButtonFont.text = "镶嵌";
                if (IconLab != null)
                {
                    IconLab.gameObject.AFShow();
                }
            }
            else
            {
                ButtonFont.text = "吞噬";
                //icon响应tip
                UIEventListener.Get(BG).onClick = Icon_Click;
                if (IconLab != null)
                {
                    IconLab.gameObject.AFHide();
                }
            }
            _sprite_1.AFShow();
            UIEventListener.Get(Button).onClick = Button_Click;
            Button.GetComponent<UIButtonScale>().enabled = true;
        }
        
        // Called directly so the marker matches the current state without waiting for a broadcast.
        RUNE_FRESH_RP(mInfo.nPos);

        // The definition lookup runs even for locked or empty sockets; when no definition comes
        // back, both textures are cleared.
        Global.uiMsgReceive.getInterItemDef(mInfo.nFuWenId, delegate (InterMsg.InterItemDef def) {
            if (def == null)
            {
                // Both textures and their caches are cleared for an empty slot, so the next rune
                // reloads its quality frame and icon.
                Qua.mainTexture = Icon.mainTexture = null;
                cacheQua = cacheID = 0;
                return;
            }

            // A quality of 0 always reloads, otherwise only a change does, so reinitialising the
            // same rune keeps its frame.
            if(cacheQua == 0 || cacheQua != def.mQuality)
            {
                cacheQua = def.mQuality;
                Qua.mainTexture = null;
                string _url = "data/i/eq" + cacheQua + ".png";
                Global.netload.LoadData(_url, callBack, Qua);
            }
            if (cacheID == 0 || cacheID != def.mIconID)
            {
                cacheID = def.mIconID;
                Icon.mainTexture = null;
                string _url = "data/i/" + cacheID + ".png";
                Global.netload.LoadData(_url, callBack, Icon);
            }
        });
    }

    private void RUNE_FRESH_RP(object param)
    {
        if(mInfo == null)
        {
            return;
        }
        if (mInfo.nPos != (int)param)
        {
            return;
        }

        // RuneRP is indexed from 0 while socket positions start at 1; a value of 1 means the
        // marker shows.
        if (SQCtrl.Instance.RuneRP[mInfo.nPos - 1] == 1)
        {
            RP.AFShow();
        }
        else
        {
            RP.AFHide();
        }
    }

    void Icon_Click(GameObject go)
    {
        if(mInfo == null)
        {
            return;
        }
        if(mInfo.nOpenState == 0)
        {
            return;
        }
        if (mInfo.nFuWenId == 0)
        {
            return;
        }

        // The tip receives current and maximum experience as a two-element list, in that order.
        List<float> _expList = new List<float>();
        _expList.Add(mInfo.nExp);
        _expList.Add(mInfo.nExpMax);
        mTip.ShowRunTip(mInfo.nFuWenId, _expList);
    }

    void Button_Click(GameObject go)
    {
        if(mInfo == null)
        {
            return;
        }

        MsgDispatch.SendMsg("Hole_Click", mInfo);
    }

}
