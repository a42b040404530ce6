/// <summary>
/// Plays a single hit on a target using one cloned attack sprite. TheInit places the clone on the
/// target found by paramID. TheUpdate draws the stage at the target's pixel position or at the
/// param position. When the stage completes, it destroys the clone, reports completion and tears
/// the stage down. The caller chooses the stage key through Display_EffectTarget.
/// </summary>
public class DisplayEffectTarget : DisplayEffect
{
	public DisplayEffectMCTarget mTarget = new DisplayEffectMCTarget();
	private DisplayEffectMapFly mMapFly;
	private UnityEngine.Vector3 TargetTransform;
	private DisplayObjectPlayer target;
	
	public void Display_EffectTarget(Eff param, int effectKey)
	{
		Display_Effect(param);
		mTarget.Display_EffectMCTarget(param, effectKey);
	}
	
	public override void TheInit()
	{
		base.TheInit();
		UnityEngine.GameObject gameObject = GameMsgReceive.CloneAttackEffect(true);
		gameObject.transform.parent = Global.mGameReceive.transform;
		this.target = (DisplayMap.mLayerMid.find_object(this.mParam.paramID) as DisplayObjectPlayer);
		
		if (this.target != null)
		this.TargetTransform =  this.target.transform.localPosition;
		// With no target found, TargetTransform is still its default zero vector, so the clone
		// sits at its parent's origin.
		gameObject.transform.localPosition =this.TargetTransform;
		tk2dSprite component = gameObject.GetComponent<tk2dSprite>();
		this.mMapFly = gameObject.GetComponent<DisplayEffectMapFly>();
		this.mMapFly._Target = this;
		this.mTarget.isAddEffect = false;
		this.mTarget.EffectObj = component;
		this.mTarget.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete1);
		this.mTarget.TheInit();
	}
	
	public override void TheUpdate()
	{
		if (this.target != null) {
			this.mTarget.Draw(null, this.target.mPixelPositionX, -this.target.mPixelPositionY);
		} else {
			// Fallback when there is no target: paramX 1 and paramY 4 give (48, -128).
			this.mTarget.Draw(null, this.mParam.paramX * 48, -this.mParam.paramY * 32);
		}
		this.mTarget.TheUpdate();
	}
	
	public override void start()
	{
		this.mTarget.start();
		base.start();
	}
	
	private void processComplete1()
	{
		this.mMapFly.DestroyMaterial();
		this.mMapFly.gameObject.SetActive(false);
		GameMsgReceive.DestroyAttackEffect(this.mMapFly.gameObject);
		this.mMapFly = null;
		this.DispatchComplete(this.mTarget.EffectObj);
		this.target = null;
		this.DestroyTheEnd();
	}
	
	public override void DestroyTheEnd()
	{
		this.mTarget.DestroyTheEnd();
		this.mTarget = null;
		base.DestroyTheEnd();
	}
}
