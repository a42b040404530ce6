using UnityEngine;

/// <summary>
/// A frame animation shown in a panel (a title's art, a wing): StartDraw(id) loads the animation
/// m_folder + id through DisplayMap.mAnimLoader and plays its frames on m_sprite, one every
/// m_interval seconds, in a loop. Id "0", or an id with no animation, hides the sprite.
/// </summary>
public class InnerAnimation : MonoBehaviour
{
    public tk2dSprite m_sprite;
    public string m_folder = "ch/";
    public float m_interval = 0.1f;

    private tk2dSpriteCollectionData m_frames;
    private int m_frame;
    private float m_time;

    public void StartDraw(string id)
    {
        m_frames = null;
        m_frame = 0;
        m_time = 0;
        InterSource.DisplayAnim anim = id == "0" ? null : DisplayMap.mAnimLoader.LoadAnim(m_folder + id, false, false);
        if (anim != null && anim.GetGameObject() != null && anim.GetGameObject().Count > 0)
        {
            m_frames = anim.GetGameObject();
            m_sprite.SetSprite(m_frames, "0");
        }
        m_sprite.gameObject.SetActive(m_frames != null);
    }

    void Update()
    {
        if (m_frames == null)
        {
            return;
        }
        m_time += Time.deltaTime;
        if (m_time >= m_interval)
        {
            m_time = 0;
            m_frame = (m_frame + 1) % m_frames.Count;
            m_sprite.SetSprite(m_frames, m_frame.ToString());
        }
    }
}
