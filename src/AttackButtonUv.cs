/*
 * Scrolls the texture offset of upLight's shared material in a timed loop after an initial delay,
 * then swaps the visible lights each cycle: up and down together, or left alone.
 */
using UnityEngine;
public class AttackButtonUv : MonoBehaviour {

    public float period = .5f;
    public float waittime = .5f;
    public float yfactor = 1f, xfactor = 1f;
    public float delay = 0;
    float time;
    public Renderer upLight, downLight, leftLight;
    Material sameMaterial; 

    // Use this for initialization
    void Start () { 
        sameMaterial = upLight.sharedMaterial; 
        sameMaterial.mainTextureOffset = new Vector2(1, 1); 
    }
    bool isShowUpAndDown = true;
	// Update is called once per frame
	void Update () {
        if (delay <= 0)
        {
            time += Time.deltaTime;
            if (time < period)
            {
                // Spreads half a unit of offset over one period, scaled per axis. With period 0.5
                // and 0.02 s frames, per is 0.02, which reaches 0.5 after 25 frames. The offset
                // then holds for waittime before it resets.
                float per = (.5f * Time.deltaTime) / period;
                var deltaPos = new Vector2(per, per);
                deltaPos.x *= xfactor;
                deltaPos.y *= yfactor;
                sameMaterial.mainTextureOffset += deltaPos;
            }
            else if (time > period + waittime)
            {
                sameMaterial.mainTextureOffset = new Vector2(0, 0);
                time = 0;
                ChangeRenderer();
            }
        }
        else
        {
            delay -= Time.deltaTime;
        }
    }
    void ChangeRenderer()
    {
        isShowUpAndDown = !isShowUpAndDown;
        upLight.enabled = downLight.enabled = isShowUpAndDown;
        leftLight.enabled = !isShowUpAndDown;
    }
}
