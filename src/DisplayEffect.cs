/// <summary>
/// A skill effect on the map, run by DisplayEffectFactory: Display_Effect gives it its Eff, TheInit
/// prepares it, start begins it, TheUpdate runs each frame and DestroyTheEnd ends it. When it has
/// played out, DispatchComplete hides its last sprite and calls completeCallBack.
/// </summary>
public class DisplayEffect
{
	public delegate void SkillCompleteCallBack();

	public SkillCompleteCallBack completeCallBack;
	public Eff mParam;
	/// <summary>
	/// Set by DestroyTheEnd; the factory drops the effect then.
	/// </summary>
	public bool mDestroyed;

	public void Display_Effect(Eff param)
	{
		mParam = param;
	}

	public virtual void TheInit()
	{
	}

	public virtual void start()
	{
	}

	public virtual void TheUpdate()
	{
	}

	public virtual void DestroyTheEnd()
	{
		mDestroyed = true;
	}

	public void DispatchComplete(tk2dSprite effectObj)
	{
		if (effectObj != null)
		{
			effectObj.gameObject.SetActive(false);
		}
		if (completeCallBack != null)
		{
			completeCallBack();
		}
	}
}
