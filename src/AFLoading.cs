/*
 * Spins a loading indicator by rotating its transform -8 degrees about z, using unscaled time so
 * it keeps turning when timeScale is zero. If no UISprite is present, Start adds one from
 * Global.ItemAtlas and logs an error.
 */
using UnityEngine;

public class AFLoading : MonoBehaviour {

    public int depth = 0;

    private float time = 0;
    Vector3 v3 = new Vector3(0, 0, -8);

	// Use this for initialization
	void Start () {
        UISprite us = this.gameObject.GetComponent<UISprite>();
        if (us == null)
        {
            us = this.gameObject.AddComponent<UISprite>();
            us.depth = depth;
            us.SetDimensions(96,96);
            us.atlas = Global.ItemAtlas;
            us.spriteName = "yuanl";
            Debug.LogError("ItemAtlas 已经弃用"+this.gameObject.name);
        }
	}
	
	// Update is called once per frame
	void Update () {

        time += Time.unscaledDeltaTime;
        // At most one step happens per frame, so the speed follows the frame rate: at 60 fps each
        // frame exceeds 0.01 s, giving 480 degrees per second.
        if (time >= 0.01f)
        {
            time = 0;
            transform.Rotate(v3);
        }
	}
}
