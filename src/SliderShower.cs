using UnityEngine;

/// <summary>
/// Fills the slider from 0 to 1 over `time` seconds while the label stays dimmed, then shows the
/// label at full alpha.
/// </summary>
public class SliderShower : MonoBehaviour
{

    public UISlider mUISlider;
    public UISprite mSpriteLabel;

    private bool isStarting = false;
    private float currentValue = 0f;

    public float time = 0.7f;
    private float timeElapsed = 0f;

    void Update()
    {
        if (isStarting)
        {
            Color color = mSpriteLabel.color;
            mSpriteLabel.color = new Color(color.r, color.g, color.b, 0.4f);
            // Unscaled time keeps the fill speed the same when the game is slowed down; a
            // timeScale of 0 does not stop the fill.
            timeElapsed += Time.unscaledDeltaTime;
            currentValue = Mathf.Lerp(0f, 1f, timeElapsed / time);
            mUISlider.value = currentValue;
            // Finishes at 0.99 and snaps to 1 rather than waiting for Lerp to reach exactly 1.
            if (currentValue >= 0.99f)
            {
                mSpriteLabel.color = new Color(color.r, color.g, color.b, 1f);
                mUISlider.value = 1f;
                isStarting = false;
            }
        }
    }
    public void Restart()
    {
        // A call while the fill is running is ignored, so the animation never restarts partway
        // through.
        if (!isStarting)
        {
            timeElapsed = 0f;
            currentValue = 0f;
            isStarting = true;
        }
    }
}
