using UnityEngine;

/// <summary>
/// A flight: the sprite starts where Draw last said and flies at Speed pixels a second to Goal,
/// the target cell (paramX, paramY), looping its frames; it completes on arrival. Draw does not
/// move it while it flies.
/// </summary>
public class DisplayEffectMCFlyPosition : DisplayEffectMC
{
	public const float Speed = 900f;

	public void Display_EffectMCFlyPosition(Eff param, int stage)
	{
		Display_EffectMC(param, stage);
	}

	protected virtual Vector3 Goal()
	{
		return new Vector3(mParam.paramX * 48, -mParam.paramY * 32, 0);
	}

	public override void Draw(Transform layer, int x, int y)
	{
		if (!mPlaying)
		{
			base.Draw(layer, x, y);
		}
	}

	public override void TheUpdate()
	{
		if (!mPlaying)
		{
			return;
		}
		ShowFrame();
		Vector3 pos = EffectObj.transform.localPosition;
		Vector3 goal = new Vector3(Goal().x, Goal().y, pos.z);
		Vector3 rest = goal - pos;
		float step = Speed * Time.deltaTime;
		if (rest.magnitude <= step)
		{
			EffectObj.transform.localPosition = goal;
			mPlaying = false;
			DispatchComplete(EffectObj);
		}
		else
		{
			EffectObj.transform.localPosition = pos + rest.normalized * step;
		}
	}
}
