using UnityEngine;

/// <summary>
/// Shorthands to show and hide a GameObject.
/// </summary>
public static class GameObjectExpand
{
	public static void AFShow(this GameObject go)
	{
		go.SetActive(true);
	}

	public static void AFHide(this GameObject go)
	{
		go.SetActive(false);
	}
}
