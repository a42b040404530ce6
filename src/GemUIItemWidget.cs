/*
 * Displays one equipment position in the gem screen. Assigning State switches the lock, the icon
 * tint and the caption, Notice toggles the red dot, and SetGems loads gem icons into the
 * UITextures under GemRoot. SetKey should run before State is set, because an inactive caption
 * shows the position's type name.
 */
using System.Collections.Generic;
using UnityEngine;

public class GemUIItemWidget : MonoBehaviour
{
    public enum StateType
    {
        Noequiped,
        Equiped,
        Inactive
    }

    public UISprite Icon;
    public UILabel Label;
    public UILabel Level;
    public GameObject Lock;
    public GameObject RedPoint;
    public Transform GemRoot;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    public List<EventDelegate> onPress = new List<EventDelegate>();

    protected int key;
    protected string typeName = string.Empty;

    /// <summary>
    /// Starts inactive, so the lock shows until a state is assigned.
    /// </summary>
    private StateType m_state = StateType.Inactive;
    private bool m_notice;

    public bool Active
    {
        get
        {
            return State != StateType.Inactive;
        }
    }

    public bool Equiped
    {
        get
        {
            return State == StateType.Equiped;
        }
    }

    public StateType State
    {
        get
        {
            return m_state;
        }

        set
        {
            // Inactive shows the lock, hides the icon and gives a grey position name. Active but
            // not equipped tints the icon black and shows red "未生效". Equipped shows a white icon
            // and no caption.
            m_state = value;

            Lock.SetActive(!Active);

            Icon.enabled = Active;
            Icon.color = Equiped ? Color.white : Color.black;

            if (!Active)
            {
                Label.text = "[9A8C7D]" + EquipUtil.Pos2TypeName(key);
            }
            else
            {
                Label.text = Equiped ? string.Empty : "[FF0000]未生效";
            }
        }
    }

    public bool Notice
    {
        get
        {
            return m_notice;
        }

        set
        {
            m_notice = value;
            this.RedPoint.SetActive(m_notice);
        }
    }

    public void SetKey(int key)
    {
        this.key = key;
        this.typeName = EquipUtil.Pos2TypeName(key);
    }

    public void SetLevel(int level)
    {
        // A level appears only when it is positive and the state is Equiped.
        if (level > 0 && State == StateType.Equiped)
        {
            Level.text = level.ToString();
        }
        else
        {
            Level.text = string.Empty;
        }
    }

    public void SetGems(List<int> ids)
    {
        // A zero id clears a texture counted back from the last slot; for example, ids [5,0,7,0]
        // clear index 3 and then index 2. Non-zero ids load their icons through EquipUtil.GetDesp.
        int emptyCount = 0;
        for (var i = 0; i < ids.Count; i++)
        {
            var gemId = ids[i];
            if (gemId == 0)
            {
                emptyCount++;
                GemRoot.GetComponentsInChildren<UITexture>()[ids.Count - emptyCount].ClearTexture();
            }
            else
            {
                EquipUtil.GetDesp(gemId, (itemDef, param) =>
                {
                    SetIcon(itemDef.mIconID.tran(), GemRoot.GetComponentsInChildren<UITexture>()[i - emptyCount]);
                });
            }
        }
    }

    private void SetIcon(string iconId, UITexture uitex)
    {
        if (uitex != null)
        {
            // Builds the path "data/i/{iconId}.png" and loads it asynchronously, turning the
            // returned bytes into the texture. A null target loads nothing.
            var iconPath = "data/i/" + iconId + ".png";
            Global.netload.LoadData(iconPath, (result, p) =>
            {
                byte[] data = (byte[])result;
                Texture2D tex = Global.byte2texture(data);
                uitex.mainTexture = tex;
            });
        }
    }

    private void OnClick()
    {
        EventDelegate.Execute(onClick);
    }

    private void OnPress(bool press)
    {
        // Only the press-down runs the onPress delegates; the release does nothing.
        if (press)
        {
            EventDelegate.Execute(onPress);
        }
    }
}
