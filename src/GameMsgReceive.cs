/// <summary>
/// The game scene's receiver. GameScale is how many screen pixels a map pixel takes.
/// </summary>
public static class GameMsgReceive
{
	public static float GameScale = 1.0f;

	/// <summary>
	/// A new attack-effect object for a skill effect: a sprite with its DisplayEffectMapFly, under
	/// Global.mGameReceive, shown or hidden as active says. DestroyAttackEffect ends it.
	/// </summary>
	public static UnityEngine.GameObject CloneAttackEffect(bool active)
	{
		UnityEngine.GameObject go = new UnityEngine.GameObject("AttackEffect");
		go.transform.parent = Global.mGameReceive.transform;
		go.AddComponent<tk2dSprite>();
		go.AddComponent<DisplayEffectMapFly>();
		go.SetActive(active);
		return go;
	}

	public static void DestroyAttackEffect(UnityEngine.GameObject go)
	{
		UnityEngine.Object.Destroy(go);
	}
}
