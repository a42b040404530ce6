using UnityEngine;

/// <summary>
/// A flight to the target player (paramID), where it stands now, or to the target cell when the
/// target is not on the map.
/// </summary>
public class DisplayEffectMCFlyTarget : DisplayEffectMCFlyPosition
{
	public void Display_EffectMCFlyTarget(Eff param, int stage)
	{
		Display_EffectMC(param, stage);
	}

	protected override Vector3 Goal()
	{
		DisplayObjectPlayer target = DisplayMap.mLayerMid.find_object(mParam.paramID);
		return target != null ? target.transform.localPosition : base.Goal();
	}

	/// <summary>
	/// Turns the fireball toward its goal: mCurrentDir becomes the direction (0 up, clockwise to 7).
	/// </summary>
	public void OnlyFlyDrawForFireBall2()
	{
		if (!mPlaying)
		{
			return;
		}
		Vector3 rest = Goal() - EffectObj.transform.localPosition;
		double angle = System.Math.Atan2(rest.x, rest.y) * 180 / System.Math.PI;
		mCurrentDir = (int)System.Math.Round((angle + 360) / 45) % 8;
	}
}
