/// <summary>
/// Plays two hit stages on a target in sequence, both on one cloned attack sprite placed at the
/// target. TheInit finds the target by paramID, shares the clone's tk2dSprite with both stages and
/// chains the first stage's completion to start the second. TheUpdate draws both stages at the
/// target's pixel position, or at the param position when there is no target. The second stage's
/// completion destroys the clone, reports completion and tears the stages down.
/// </summary>
public class DisplayEffectTargetTarget : DisplayEffect
{
	public DisplayEffectMCTarget mTarget1 = new DisplayEffectMCTarget();
	public DisplayEffectMCTarget mTarget2 = new DisplayEffectMCTarget();
	private DisplayEffectMapFly mMapFly;
	private DisplayObjectPlayer target;
	
	public void Display_EffectTargetTarget(Eff param)
	{
		Display_Effect(param);
		mTarget1.Display_EffectMCTarget(param, 1);
		mTarget2.Display_EffectMCTarget(param, 2);
	}
	
	public override void TheInit()
	{
		base.TheInit();
		this.target = (DisplayMap.mLayerMid.find_object(this.mParam.paramID) as DisplayObjectPlayer);
		UnityEngine.GameObject gameObject = GameMsgReceive.CloneAttackEffect(true);
		gameObject.transform.parent = Global.mGameReceive.transform;
		if (this.target != null)
			gameObject.transform.localPosition = this.target.transform.localPosition;
		tk2dSprite component = gameObject.GetComponent<tk2dSprite>();
		this.mMapFly = gameObject.GetComponent<DisplayEffectMapFly>();
		this.mMapFly._TargetTarget = this;
		this.mTarget1.isAddEffect = false;
		this.mTarget1.EffectObj = component;
		this.mTarget2.isAddEffect = false;
		this.mTarget2.EffectObj = component;
		this.mTarget1.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete1);
		this.mTarget2.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete2);
		this.mTarget1.TheInit();
		this.mTarget2.TheInit();
	}
	
	public override void TheUpdate()
	{
		DisplayObjectPlayer displayObjectPlayer = DisplayMap.mLayerMid.find_object(this.mParam.ownerID) as DisplayObjectPlayer;
		// Frames are skipped while the caster given by ownerID is not on the map, even though only
		// the target's position is used for drawing.
		if (displayObjectPlayer == null)
		{
			return;
		}
		
		if (this.target != null) {
			this.mTarget1.Draw(null, this.target.mPixelPositionX, -this.target.mPixelPositionY);
			this.mTarget2.Draw(null, this.target.mPixelPositionX, -this.target.mPixelPositionY);
		} else {
			this.mTarget1.Draw(null, this.mParam.paramX * 48, -this.mParam.paramY * 32);
			this.mTarget2.Draw(null, this.mParam.paramX * 48, -this.mParam.paramY * 32);
		}
		this.mTarget1.TheUpdate();
		this.mTarget2.TheUpdate();
	}
	
	public override void start()
	{
		this.mTarget1.start();
		base.start();
	}
	
	private void processComplete1()
	{
		// The shared sprite is reactivated before the second stage starts on it.
		this.mTarget2.EffectObj.gameObject.SetActive(true);
		this.mTarget2.start();
	}
	
	private void processComplete2()
	{
		this.mMapFly.DestroyMaterial();
		this.mMapFly.gameObject.SetActive(false);
		GameMsgReceive.DestroyAttackEffect(this.mMapFly.gameObject);
		// The reported object is the first stage's effect object, which is the same shared sprite
		// the second stage drew on.
		this.DispatchComplete(this.mTarget1.EffectObj);
		this.target = null;
		this.DestroyTheEnd();
	}
	
	public override void DestroyTheEnd()
	{
		this.mTarget1.DestroyTheEnd();
		this.mTarget1 = null;
		this.mTarget2.DestroyTheEnd();
		this.mTarget2 = null;
		base.DestroyTheEnd();
	}
}
