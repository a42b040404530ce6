using UnityEngine;

/// <summary>
/// Sits on an attack-effect object (GameMsgReceive.CloneAttackEffect): the field of the effect
/// kind that uses the object names that effect. DestroyMaterial frees the material made for the
/// object's sprite, before the object goes.
/// </summary>
public class DisplayEffectMapFly : MonoBehaviour
{
	public DisplayEffectOwnerFlyPosition _OwnerFlyPosition;
	public DisplayEffectOwnerFlyTarget _OwnerFlyTarget;
	public DisplayEffectOwnerTarget _OwnerTarget;
	public DisplayEffectTarget _Target;
	public DisplayEffectTargetAdd _TargetAdd;
	public DisplayEffectTargetRandom _TargetRandom;
	public DisplayEffectTargetTarget _TargetTarget;
	public DisplayEffectWaitFlyPosition _WaitFlyPosition;

	public void DestroyMaterial()
	{
		Renderer r = GetComponent<Renderer>();
		if (r != null && r.sharedMaterial != null)
		{
			Destroy(r.sharedMaterial);
			r.sharedMaterial = null;
		}
	}
}
