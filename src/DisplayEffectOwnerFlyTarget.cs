/// <summary>
/// Plays a caster burst, a flight and a hit on a target, all on one cloned attack sprite. TheInit
/// looks up the target by paramID and the caster by ownerID, places the clone on the caster, shares
/// its tk2dSprite across the three stages and chains their completion callbacks so each stage
/// starts the next. start() launches the caster stage. Before the hit stage, processComplete2 moves
/// the draw point onto the target, or to where the clone ended if no target was found. After the
/// hit, processComplete3 reports completion and DestroyTheEnd removes the stages and the clone.
/// </summary>
public class DisplayEffectOwnerFlyTarget : DisplayEffect
{
	public DisplayEffectMCOwner mOwner = new DisplayEffectMCOwner();
	public DisplayEffectMCFlyTarget mFly = new DisplayEffectMCFlyTarget();
	public DisplayEffectMCTarget mTarget = new DisplayEffectMCTarget();
	private DisplayEffectMapFly mMapFly;
	private UnityEngine.Vector3 TargetTransform;
	/// <summary>
	/// Looked up once in TheInit and may be null, in which case the hit plays where the flying
	/// clone stopped.
	/// </summary>
	private DisplayObjectPlayer target;
	
	public void Display_EffectOwnerFlyTarget(Eff param)
	{
		Display_Effect(param);
		mOwner.Display_EffectMCOwner(param, 1);
		mFly.Display_EffectMCFlyTarget(param, 2);
		mTarget.Display_EffectMCTarget(param, 3);
	}
	
	public override void TheInit()
	{
		target = DisplayMap.mLayerMid.find_object(this.mParam.paramID) as DisplayObjectPlayer;
		UnityEngine.GameObject gameObject = GameMsgReceive.CloneAttackEffect(true);
		gameObject.transform.parent = Global.mGameReceive.transform;
		var displayObjectPlayer = DisplayMap.mLayerMid.find_object(this.mParam.ownerID) as DisplayObjectPlayer;
		// Without the caster on the map, the clone keeps the position CloneAttackEffect gave it.
		if (displayObjectPlayer != null)
		{
			gameObject.transform.localPosition = displayObjectPlayer.gameObject.transform.localPosition;
			// The draw point starts 60 to the right of the caster: a caster at (100, -50, 0) gives
			// (160, -50, 0).
			this.TargetTransform = new UnityEngine.Vector3(displayObjectPlayer.gameObject.transform.localPosition.x+60, displayObjectPlayer.gameObject.transform.localPosition.y, displayObjectPlayer.gameObject.transform.localPosition.z);
		}
		tk2dSprite component = gameObject.GetComponent<tk2dSprite>();
		this.mMapFly = gameObject.GetComponent<DisplayEffectMapFly>();
		this.mMapFly._OwnerFlyTarget = this;
		this.mOwner.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete1);
		this.mFly.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete2);
		this.mTarget.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete3);
		this.mOwner.isAddEffect = false;
		this.mOwner.EffectObj = component;
		this.mFly.EffectObj = component;
		this.mTarget.isAddEffect = false;
		this.mTarget.EffectObj = component;
		this.mOwner.TheInit();
		this.mFly.TheInit();
		this.mTarget.TheInit();
		this.mFly.mCurrentDir = 0;
		// The hit stage's direction is chosen from the caster's facing: Direction 4 or lower, or
		// no caster, gives -1, anything higher gives -2.
		this.mTarget.mCurrentDir = ((displayObjectPlayer == null || displayObjectPlayer.mPlayer.Direction <= 4) ? -1 : -2);
	}
	
	public override void TheUpdate()
	{
		this.mOwner.Draw(null, (int)this.TargetTransform.x, (int)this.TargetTransform.y);
		this.mFly.Draw(null, (int)this.TargetTransform.x, (int)this.TargetTransform.y);
		this.mTarget.Draw(null, (int)this.TargetTransform.x, (int)this.TargetTransform.y);
		this.mOwner.TheUpdate();
		this.mFly.OnlyFlyDrawForFireBall2();
		this.mFly.TheUpdate();
		this.mTarget.TheUpdate();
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
		if (target != null) {
			this.TargetTransform = new UnityEngine.Vector3(target.gameObject.transform.localPosition.x, target.gameObject.transform.localPosition.y, 0);
		}
		else {
			this.TargetTransform = this.mMapFly.transform.localPosition;
		}
		// The clone is activated before the hit stage starts, because the hit draws on the same
		// sprite the flight used.
		this.mTarget.EffectObj.gameObject.SetActive(true);
		this.mTarget.start();
	}
	
	private void processComplete3()
	{
		this.DispatchComplete(this.mTarget.EffectObj);
		this.DestroyTheEnd();
	}
	
	public override void DestroyTheEnd()
	{
		this.mOwner.DestroyTheEnd();
		this.mOwner = null;
		this.mFly.DestroyTheEnd();
		this.mFly = null;
		this.mTarget.DestroyTheEnd();
		this.mTarget = null;
		// The clone is cleaned up here rather than in processComplete3, so this runs whenever the
		// effect is torn down, and mMapFly must already have been set by TheInit.
		this.mMapFly.DestroyMaterial();
		this.mMapFly.gameObject.SetActive(false);
		GameMsgReceive.DestroyAttackEffect(this.mMapFly.gameObject);
		this.mMapFly = null;
		base.DestroyTheEnd();
	}
}
