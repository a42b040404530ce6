/// <summary>
/// A single airborne burst: start() starts it.
/// </summary>
public class DisplayEffectPosition : DisplayEffect
{
	public DisplayEffectMCAirPosition mPosition = new DisplayEffectMCAirPosition();
	
	public void Display_EffectOwnerPosition(Eff param)
	{
		Display_Effect(param);
		// Uses stage key 2, the same key the airborne stage gets in DisplayEffectOwnerPosition.
		mPosition.Display_EffectMCAirPosition(param, 2);
	}
	
	public override void TheInit()
	{
		base.TheInit();
		// Only this stage's completion is wired. Its end destroys the effect without calling
		// DispatchComplete, so nothing is reported first.
		this.mPosition.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete3);
		this.mPosition.TheInit();
	}
	
	public override void DestroyTheEnd()
	{
		this.mPosition.DestroyTheEnd();
		this.mPosition = null;
		base.DestroyTheEnd();
	}
	
	public override void TheUpdate()
	{
		this.mPosition.TheUpdate();
		base.TheUpdate();
	}
	
	public override void start()
	{
		// The burst starts directly, with no earlier stage to wait for.
		this.mPosition.start();
		base.start();
	}
	
	private void processComplete1()
	{
		this.mPosition.start();
	}
	
	private void processComplete3()
	{
		this.DestroyTheEnd();
	}
}
