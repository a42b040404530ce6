/// <summary>
/// Plays a caster effect followed by a hit on a target, both on one cloned attack sprite placed at
/// the target. TheInit finds the target by paramID, positions the clone on it and chains the caster
/// stage's completion to start the target stage. TheUpdate draws the caster stage at the caster,
/// and the target stage at the target's pixel position or at the param position when there is no
/// target. When the target stage completes, it destroys the clone, reports completion and tears
/// down both stages.
/// </summary>
public class DisplayEffectOwnerTarget : DisplayEffect
{
	public DisplayEffectMCOwner mOwner = new DisplayEffectMCOwner();
	public DisplayEffectMCTarget mTarget = new DisplayEffectMCTarget();
	private DisplayEffectMapFly mMapFly;
	private DisplayObjectPlayer target;
	
	public void Display_EffectOwnerTarget(Eff param)
	{
		Display_Effect(param);
		mOwner.Display_EffectMCOwner(param, 1);
		mTarget.Display_EffectMCTarget(param, 2);
	}
	
	public override void TheInit()
	{
		base.TheInit();
		target = DisplayMap.mLayerMid.find_object(this.mParam.paramID) as DisplayObjectPlayer;
		UnityEngine.GameObject gameObject = GameMsgReceive.CloneAttackEffect(true);
		gameObject.transform.parent = Global.mGameReceive.transform;
		
		if (target != null)
			gameObject.transform.localPosition = target.transform.localPosition;
		
		tk2dSprite component = gameObject.GetComponent<tk2dSprite>();
		this.mMapFly = gameObject.GetComponent<DisplayEffectMapFly>();
		this.mMapFly._OwnerTarget = this;
		this.mOwner.isAddEffect = false;
		this.mOwner.EffectObj = component;
		this.mTarget.isAddEffect = false;
		this.mTarget.EffectObj = component;
		this.mOwner.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete1);
		this.mTarget.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete2);
		this.mOwner.TheInit();
		this.mTarget.TheInit();
	}
	
	public override void TheUpdate()
	{
		DisplayObjectPlayer displayObjectPlayer = DisplayMap.mLayerMid.find_object(this.mParam.ownerID) as DisplayObjectPlayer;
		// While the caster is missing from the map the whole frame is skipped, so neither stage
		// advances until find_object returns the caster again.
		if (displayObjectPlayer == null)
		{
			return;
		}
		UnityEngine.Vector3 localPosition = displayObjectPlayer.gameObject.transform.localPosition;
		this.mOwner.Draw(null, (int)localPosition.x, (int)localPosition.y);
		
		if (target != null) {
			// The pixel y is negated: a target at pixel (200, 96) is drawn at (200, -96).
			this.mTarget.Draw(null, target.mPixelPositionX, -target.mPixelPositionY);
		} else {
			// Fallback from param coordinates: paramX 3 and paramY 2 give (144, -64).
			this.mTarget.Draw(null, this.mParam.paramX * 48, -this.mParam.paramY * 32);
		}
		this.mOwner.TheUpdate();
		this.mTarget.TheUpdate();
	}
	
	public override void start()
	{
		this.mOwner.start();
		base.start();
	}
	
	private void processComplete1()
	{
		this.mTarget.EffectObj.gameObject.SetActive(true);
		this.mTarget.start();
	}
	
	private void processComplete2()
	{
		this.mMapFly.DestroyMaterial();
		this.mMapFly.gameObject.SetActive(false);
		GameMsgReceive.DestroyAttackEffect(this.mMapFly.gameObject);
		this.DispatchComplete(this.mOwner.EffectObj);
		target = null;
		this.DestroyTheEnd();
	}
	
	public override void DestroyTheEnd()
	{
		this.mOwner.DestroyTheEnd();
		this.mOwner = null;
		this.mTarget.DestroyTheEnd();
		this.mTarget = null;
		base.DestroyTheEnd();
	}
}
