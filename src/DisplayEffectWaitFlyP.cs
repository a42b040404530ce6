/// <summary>
/// Holds a single flight stage set up with key 2 and advances it on each update while it exists.
/// start() runs only the base start and leaves the flight stage itself unstarted.
/// </summary>
public class DisplayEffectWaitFlyP : DisplayEffect
{
	public DisplayEffectMCFlyPosition mFly = new DisplayEffectMCFlyPosition();
	
	public void Display_EffectWaitFlyP(Eff param)
	{
		mFly.Display_EffectMCFlyPosition(param, 2);
	}
	
	public override void TheInit()
	{
		base.TheInit();
		this.mFly.TheInit();
	}
	
	public override void DestroyTheEnd()
	{
		this.mFly.DestroyTheEnd();
		this.mFly = null;
		base.DestroyTheEnd();
	}
	
	public override void TheUpdate()
	{
		if (this.mFly != null) {
			this.mFly.TheUpdate();
		}
		base.TheUpdate();
	}
	
	public override void start()
	{
		base.start();
	}
}
