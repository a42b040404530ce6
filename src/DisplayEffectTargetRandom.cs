/*
 * Plays count copies of a target hit spread around the target, each on its own cloned attack
 * sprite. Display_EffectTarget fills a table of five draw offsets and builds the copies. TheInit
 * clones and positions a sprite per copy at the target and initialises each copy at once, and
 * start() starts them all. TheUpdate serves one copy per frame, drawing it at the target plus that
 * copy's offset. When every copy has reported completion, the clones are destroyed, completion is
 * dispatched for each copy and the effect is torn down.
 */
using System.Collections.Generic;

public class DisplayEffectTargetRandom : DisplayEffect
{
	private List<DisplayEffectMCTarget> mList = new List<DisplayEffectMCTarget>();
	private List<DisplayEffectMapFly> mFlyList = new List<DisplayEffectMapFly>();
	/// <summary>
	/// Keyed by copy index: copy 0 sits on the target and copies 1 to 4 sit at four corners, 60
	/// across and 40 up or down. Only indexes 0 to 4 have an entry.
	/// </summary>
	private Dictionary<int,UnityEngine.Vector2> mOffset = new Dictionary<int,UnityEngine.Vector2>();

	private UnityEngine.Vector3 TargetTransform;
	private DisplayObjectPlayer target;
	private int curUpdate;
	private int effectCount;
	private int completedCount;
	
	public void Display_EffectTarget(Eff param, int count)
	{
		effectCount = count;
		Display_Effect(param);
		this.mOffset.Add(0, new UnityEngine.Vector2(0f, 0f));
		this.mOffset.Add(1, new UnityEngine.Vector2(-60f, -40f));
		this.mOffset.Add(2, new UnityEngine.Vector2(60f, -40f));
		this.mOffset.Add(3, new UnityEngine.Vector2(-60f, 40f));
		this.mOffset.Add(4, new UnityEngine.Vector2(60f, 40f));
		
		for (int i = 0; i < count; i++)
		{
			DisplayEffectMCTarget displayEffectTarget = new DisplayEffectMCTarget();
			displayEffectTarget.Display_EffectMCTarget(param, 1);
			mList.Add(displayEffectTarget);
		}
	}
	
	public override void TheInit()
	{
		base.TheInit();
		for (int i = 0; i < mList.Count; i ++)
		{
			DisplayEffectMCTarget displayEffectTarget = mList[i];
			UnityEngine.GameObject gameObject = GameMsgReceive.CloneAttackEffect(true);
			gameObject.transform.parent = Global.mGameReceive.transform;
			
			this.target = (DisplayMap.mLayerMid.find_object(this.mParam.paramID) as DisplayObjectPlayer);
			
			if (this.target != null)
				this.TargetTransform =  this.target.transform.localPosition;
			gameObject.transform.localPosition = this.TargetTransform;
			
			tk2dSprite component = gameObject.GetComponent<tk2dSprite>();
			DisplayEffectMapFly mDisplayEffectMapFly = gameObject.GetComponent<DisplayEffectMapFly>();
			mDisplayEffectMapFly._TargetRandom = this;
			mFlyList.Add(mDisplayEffectMapFly);
			
			displayEffectTarget.isAddEffect = false;
			displayEffectTarget.EffectObj = component;
			displayEffectTarget.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete);
			displayEffectTarget.TheInit();
		}
	}
	
	public override void TheUpdate()
	{
		
		int offsetX = (int)this.mOffset[curUpdate].x;
		int offsetY = (int)this.mOffset[curUpdate].y;
		
		if (this.target != null) {
			// The offset y is added after the pixel y is negated: a target at pixel (200, 96) with
			// copy 1's offset (-60, -40) is drawn at (140, -136).
			this.mList[curUpdate].Draw(null, this.target.mPixelPositionX + offsetX, -this.target.mPixelPositionY + offsetY);
		} else {
			this.mList[curUpdate].Draw(null, this.mParam.paramX * 48 + offsetX, -this.mParam.paramY * 32 + offsetY);
		}
		this.mList[curUpdate].TheUpdate();
		curUpdate ++;
		// curUpdate cycles from 0 to effectCount - 1, so each copy advances once every effectCount
		// frames.
		if (curUpdate >= effectCount)
			curUpdate = 0;
	}
	
	public override void start()
	{
		this.mList.ForEach(x => { 
			x.start();
		});
		base.start();
	}
	
	private void processComplete()
	{
		completedCount ++;
		// Every copy has the callback, so cleanup waits until all count copies have played.
		if (completedCount >= effectCount)
		{
			this.mFlyList.ForEach(x => {
				x.DestroyMaterial();
				x.gameObject.SetActive(false);
				GameMsgReceive.DestroyAttackEffect(x.gameObject);
			});
			mFlyList.Clear();
			this.mList.ForEach(x => {
				this.DispatchComplete(x.EffectObj);
			}); 
			this.mList.Clear();
			this.DestroyTheEnd();
		}
	}
	
	public override void DestroyTheEnd()
	{
		this.mList.ForEach(x => {
			x.DestroyTheEnd();
		}); 
		this.mList.Clear();
		base.DestroyTheEnd();
	}
}
