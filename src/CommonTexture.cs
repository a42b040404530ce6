using UnityEngine;

/// <summary>
/// A texture shipped with the game: on Awake the UITexture beside it shows the texture named as its
/// GameObject, from the resources folder "CommonTexture"; none is shown when there is no such texture.
/// </summary>
public class CommonTexture : MonoBehaviour
{
    public void Awake()
    {
        UITexture tex = GetComponent<UITexture>();
        if (tex != null)
        {
            tex.mainTexture = Resources.Load<Texture2D>("CommonTexture/" + name);
        }
    }
}
