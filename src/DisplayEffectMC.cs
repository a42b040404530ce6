using UnityEngine;

/// <summary>
/// One stage of a skill effect: the frames of one sprite animation. The effect that owns the stage
/// gives it a sprite (EffectObj); with isAddEffect and no sprite given, TheInit makes the stage its
/// own, under Global.mGameReceive, and DestroyTheEnd destroys it. Draw says where to play, in the
/// map's local pixels; start shows the sprite there and each TheUpdate shows the next frame, then
/// the stage completes (DispatchComplete). mCurrentDir is the way the sprite faces.
/// </summary>
public class DisplayEffectMC : DisplayEffect
{
	public tk2dSprite EffectObj;
	public bool isAddEffect = true;
	public int mCurrentDir;

	protected int mStage;
	protected int mFrame;
	protected bool mPlaying;
	protected Vector3 mDrawPos;

	protected void Display_EffectMC(Eff param, int stage)
	{
		Display_Effect(param);
		mStage = stage;
	}

	public override void TheInit()
	{
		if (EffectObj == null && isAddEffect)
		{
			GameObject go = new GameObject("Effect");
			go.transform.parent = Global.mGameReceive.transform;
			EffectObj = go.AddComponent<tk2dSprite>();
			go.SetActive(false);
		}
	}

	/// <summary>
	/// Sets where the stage plays (layer: the parent to draw under, null for where it is).
	/// </summary>
	public virtual void Draw(Transform layer, int x, int y)
	{
		mDrawPos = new Vector3(x, y, 0);
		if (layer != null)
		{
			EffectObj.transform.parent = layer;
		}
		if (mPlaying)
		{
			EffectObj.transform.localPosition = mDrawPos;
		}
	}

	public override void start()
	{
		mPlaying = true;
		mFrame = 0;
		EffectObj.gameObject.SetActive(true);
		EffectObj.transform.localPosition = mDrawPos;
	}

	public override void TheUpdate()
	{
		if (!mPlaying)
		{
			return;
		}
		ShowFrame();
		if (mFrame >= mParam.frameCount)
		{
			mPlaying = false;
			DispatchComplete(EffectObj);
		}
	}

	protected void ShowFrame()
	{
		EffectObj.SetSprite(mParam.effectID + "_" + mStage + "_" + (mFrame % mParam.frameCount));
		mFrame++;
	}

	public override void DestroyTheEnd()
	{
		mPlaying = false;
		if (isAddEffect && EffectObj != null)
		{
			Object.Destroy(EffectObj.gameObject);
		}
		EffectObj = null;
		base.DestroyTheEnd();
	}
}
