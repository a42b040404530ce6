/// <summary>
/// Plays a flight followed by an airborne burst from a cloned attack sprite near the caster, with
/// the flight starting after a timed wait instead of after a caster stage. TheInit places the clone
/// half the clothing sprite's offset back from the caster and chains the flight's completion to the
/// burst. TheUpdate accumulates the wait, starts the flight once after 0.74 seconds and draws both
/// stages. When the burst completes, it removes the clone, reports completion and destroys the
/// stages.
/// </summary>
public class DisplayEffectWaitFlyPosition : DisplayEffect
{
	public float mWaitTimer;
	/// <summary>
	/// Set the first time the wait passes its threshold, so the flight is started only once.
	/// </summary>
	public bool mWaitBool;
	
	public DisplayEffectMCFlyPosition mFly = new DisplayEffectMCFlyPosition();
	public DisplayEffectMCAirPosition mPosition = new DisplayEffectMCAirPosition();
	private DisplayEffectMapFly mMapFly;
	private UnityEngine.Vector3 TargetTransform;
	
	public void Display_EffectWaitFlyPosition(Eff param)
	{
		Display_Effect(param);
		mFly.Display_EffectMCFlyPosition(param, 2);
		mPosition.Display_EffectMCAirPosition(param, 3);
	}
	
	public override void TheInit()
	{
		base.TheInit();
		DisplayObjectPlayer displayObjectPlayer = DisplayMap.mLayerMid.find_object(this.mParam.ownerID) as DisplayObjectPlayer;
		UnityEngine.GameObject gameObject = GameMsgReceive.CloneAttackEffect(true);
		gameObject.transform.parent = Global.mGameReceive.transform;
		gameObject.transform.localPosition = displayObjectPlayer.gameObject.transform.localPosition - displayObjectPlayer.Clothing_sprite.gameObject.transform.localPosition / 2f;
		this.TargetTransform = displayObjectPlayer.gameObject.transform.localPosition - displayObjectPlayer.Clothing_sprite.gameObject.transform.localPosition / 2f;
		tk2dSprite component = gameObject.GetComponent<tk2dSprite>();
		this.mMapFly = gameObject.GetComponent<DisplayEffectMapFly>();
		this.mMapFly._WaitFlyPosition = this;
		this.mFly.EffectObj = component;
		this.mPosition.EffectObj = component;
		this.mPosition.isAddEffect = false;
		this.mFly.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete2);
		this.mPosition.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete3);
		this.mFly.TheInit();
		this.mPosition.TheInit();
	}
	
	public override void DestroyTheEnd()
	{
		this.mFly.DestroyTheEnd();
		this.mFly = null;
		this.mPosition.DestroyTheEnd();
		this.mPosition = null;
		base.DestroyTheEnd();
	}
	
	public override void TheUpdate()
	{
		// Elapsed time is divided by timeScale, so the wait is roughly unscaled time. While
		// timeScale is 0 the timer does not advance.
		if (UnityEngine.Time.timeScale > 0f) {
			this.mWaitTimer += UnityEngine.Time.deltaTime / UnityEngine.Time.timeScale;
		}
		
		// With timeScale 1 and 60 frames a second, the flight starts on about the 45th frame, when
		// the sum first exceeds 0.74.
		if (this.mWaitTimer > 0.74f && !mWaitBool) {
			this.mWaitBool = true;
			this.processComplete1();
		}
		
		this.mFly.Draw(null, (int)this.TargetTransform.x, (int)this.TargetTransform.y);
		this.mPosition.Draw(null, (int)this.TargetTransform.x, (int)this.TargetTransform.y);
		this.mFly.TheUpdate();
		this.mPosition.TheUpdate();
		base.TheUpdate();
	}
	
	public override void start()
	{
		base.start();
	}
	
	private void processComplete1()
	{
		this.mFly.start();
	}
	
	private void processComplete2()
	{
		// The burst is drawn where the flying clone ended up.
		this.TargetTransform = this.mMapFly.gameObject.transform.localPosition;
		this.mPosition.start();
	}
	
	private void processComplete3()
	{
		this.mMapFly.gameObject.SetActive(false);
		GameMsgReceive.DestroyAttackEffect(this.mMapFly.gameObject);
		// mFly.EffectObj is the shared clone sprite, the same one the burst drew on.
		this.DispatchComplete(this.mFly.EffectObj);
		this.DestroyTheEnd();
	}
}
