/// <summary>
/// Plays a three-stage effect on one cloned attack sprite: a burst at the caster, a flight, then an
/// airborne burst where the flight ends. TheInit clones the sprite, places it near the caster,
/// hands the same tk2dSprite to all three stages and wires each stage's completion callback to
/// start the next. start() begins only the caster stage. processComplete1 starts the flight,
/// processComplete2 moves the draw point to where the flying clone stopped and starts the final
/// stage, and processComplete3 removes the clone, reports completion and tears everything down.
/// Each call to TheUpdate advances all three stages and draws them at TargetTransform.
/// </summary>
public class DisplayEffectOwnerFlyPosition : DisplayEffect
{
	public DisplayEffectMCOwner mOwner = new DisplayEffectMCOwner();
	public DisplayEffectMCFlyPosition mFly = new DisplayEffectMCFlyPosition();
	public DisplayEffectMCAirPosition mPosition = new DisplayEffectMCAirPosition();
	private DisplayEffectMapFly mMapFly;
	/// <summary>
	/// Point every stage is drawn at: near the caster from TheInit, then the flight's end point
	/// from processComplete2.
	/// </summary>
	private UnityEngine.Vector3 TargetTransform;
	
	public void Display_EffectOwnerFlyPosition(Eff param)
	{
		Display_Effect(param);
		mOwner.Display_EffectMCOwner(param, 1);
		mFly.Display_EffectMCFlyPosition(param, 2);
		mPosition.Display_EffectMCAirPosition(param, 3);
	}
	
	public override void TheInit()
	{
		base.TheInit();
		DisplayObjectPlayer displayObjectPlayer = DisplayMap.mLayerMid.find_object(this.mParam.ownerID) as DisplayObjectPlayer;
		UnityEngine.GameObject gameObject = GameMsgReceive.CloneAttackEffect(true);
		gameObject.transform.parent = Global.mGameReceive.transform;
		// Starts half the clothing sprite's local offset back from the player's origin. For
		// example, an offset of (0, 80) places the effect at player minus (0, 40).
		// Without the caster on the map, the clone keeps the position CloneAttackEffect gave it.
		if (displayObjectPlayer != null)
		{
			gameObject.transform.localPosition = displayObjectPlayer.gameObject.transform.localPosition - displayObjectPlayer.Clothing_sprite.gameObject.transform.localPosition / 2f;
			this.TargetTransform = displayObjectPlayer.gameObject.transform.localPosition - displayObjectPlayer.Clothing_sprite.gameObject.transform.localPosition / 2f;
		}
		tk2dSprite component = gameObject.GetComponent<tk2dSprite>();
		this.mMapFly = gameObject.GetComponent<DisplayEffectMapFly>();
		this.mMapFly._OwnerFlyPosition = this;
		this.mOwner.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete1);
		this.mFly.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete2);
		this.mPosition.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete3);
		this.mOwner.isAddEffect = false;
		// All three stages draw on this one sprite, so the clone's lifetime, which ends in
		// processComplete3, has to cover the whole sequence.
		this.mOwner.EffectObj = component;
		this.mFly.EffectObj = component;
		this.mPosition.isAddEffect = false;
		this.mPosition.EffectObj = component;
		this.mOwner.TheInit();
		this.mFly.TheInit();
		this.mPosition.TheInit();
	}
	
	public override void DestroyTheEnd()
	{
		this.mOwner.DestroyTheEnd();
		this.mOwner = null;
		this.mFly.DestroyTheEnd();
		this.mFly = null;
		this.mPosition.DestroyTheEnd();
		this.mPosition = null;
		base.DestroyTheEnd();
	}
	
	public override void TheUpdate()
	{
		// Every stage gets the same integer point each frame, and the casts drop the fractional
		// part of TargetTransform.
		this.mOwner.Draw(null, (int)this.TargetTransform.x, (int)this.TargetTransform.y);
		this.mFly.Draw(null, (int)this.TargetTransform.x, (int)this.TargetTransform.y);
		this.mPosition.Draw(null, (int)this.TargetTransform.x, (int)this.TargetTransform.y);
		this.mOwner.TheUpdate();
		this.mFly.TheUpdate();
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
		this.mFly.start();
	}
	
	private void processComplete2()
	{
		// Takes the position where the shared clone ended after the flight, so the burst plays
		// there rather than at the start point.
		this.TargetTransform = new UnityEngine.Vector3(this.mMapFly.transform.localPosition.x, this.mMapFly.transform.localPosition.y, -200f);
		this.mPosition.start();
	}
	
	private void processComplete3()
	{
		this.mMapFly.gameObject.SetActive(false);
		GameMsgReceive.DestroyAttackEffect(this.mMapFly.gameObject);
		this.DispatchComplete(this.mPosition.EffectObj);
		// Runs after the clone is destroyed and completion is reported. DestroyTheEnd nulls the
		// stages, so nothing may touch them afterwards.
		this.DestroyTheEnd();
	}
}
