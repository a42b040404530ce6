/// <summary>
/// Plays a burst on the caster followed by an airborne burst, without a cloned attack sprite. The
/// caster stage draws on the object returned by the caster player's CloneEffect(2.5f), or on
/// nothing if the caster is not on the map, and the airborne stage is given no effect object here.
/// start() begins the caster stage. Its completion starts the airborne stage, and that stage's
/// completion reports the caster stage's effect object and destroys everything.
/// </summary>
public class DisplayEffectOwnerPosition : DisplayEffect
{
	public DisplayEffectMCOwner mOwner = new DisplayEffectMCOwner();
	public DisplayEffectMCAirPosition mPosition = new DisplayEffectMCAirPosition();
	
	public void Display_EffectOwnerPosition(Eff param)
	{
		Display_Effect(param);
		mOwner.Display_EffectMCOwner(param, 1);
		mPosition.Display_EffectMCAirPosition(param, 2);
	}
	
	public override void TheInit()
	{
		base.TheInit();
		DisplayObjectPlayer displayObjectPlayer = DisplayMap.mLayerMid.find_object(this.mParam.ownerID) as DisplayObjectPlayer;
		this.mOwner.EffectObj = (displayObjectPlayer != null) ? displayObjectPlayer.CloneEffect(2.5f) : null;
		this.mOwner.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete1);
		this.mPosition.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete3);
		this.mOwner.TheInit();
		this.mPosition.TheInit();
	}
	
	public override void DestroyTheEnd()
	{
		this.mOwner.DestroyTheEnd();
		this.mOwner = null;
		this.mPosition.DestroyTheEnd();
		this.mPosition = null;
		base.DestroyTheEnd();
	}
	
	public override void TheUpdate()
	{
		this.mOwner.TheUpdate();
		this.mPosition.TheUpdate();
		base.TheUpdate();
	}
	
	public override void start()
	{
		this.mOwner.start();
		base.start();
	}
	
	private void processComplete1()
	{
		this.mPosition.start();
	}
	
	private void processComplete3()
	{
		this.DispatchComplete(this.mOwner.EffectObj);
		this.DestroyTheEnd();
	}
}
