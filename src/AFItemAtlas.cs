/*
 * At Start, logs an error message and, if the same GameObject has a UISprite, assigns
 * Global.ItemAtlas as its atlas.
 */
using UnityEngine;

public class AFItemAtlas : MonoBehaviour
{
	private void Start()
	{
		Debug.LogError("该脚本已经废弃，请清除脚本");
		UISprite component = base.gameObject.GetComponent<UISprite>();
		if (component == null)
		{
			return;
		}
		component.atlas = Global.ItemAtlas;
	}
}
