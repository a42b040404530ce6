/*
 * Plays count copies of the same target hit, each on its own cloned attack sprite, with their
 * setup staggered in time. Display_EffectTarget builds the copies. TheInit clones a sprite per
 * copy at the target and schedules each copy's TheInit through a coroutine on Global.uiMsgReceive,
 * and start() starts every copy. Each copy's completion adds one to completedCount. When it
 * reaches effectCount, all clones are destroyed, completion is dispatched once per copy and the
 * effect is torn down.
 */
using System.Collections;
using System.Collections.Generic;

public class DisplayEffectTargetAdd : DisplayEffect
{
	private List<DisplayEffectMCTarget> mList = new List<DisplayEffectMCTarget>();
	private List<DisplayEffectMapFly> mFlyList = new List<DisplayEffectMapFly>();

	private UnityEngine.Vector3 TargetTransform;
	private DisplayObjectPlayer target;
	private int curUpdate;
	/// <summary>
	/// Set from count and used both as the completion threshold and as the wrap point for
	/// curUpdate, so it must equal mList.Count.
	/// </summary>
	private int effectCount;
	private int completedCount;
	
	public void Display_EffectTarget(Eff param, int count)
	{
		effectCount = count;
		Display_Effect(param);
		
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
			
			// Looked up again for each copy, and the last result is what TheUpdate draws against.
			this.target = (DisplayMap.mLayerMid.find_object(this.mParam.paramID) as DisplayObjectPlayer);
			
			if (this.target != null)
			this.TargetTransform =  this.target.transform.localPosition;
			gameObject.transform.localPosition = this.TargetTransform;
			
			tk2dSprite component = gameObject.GetComponent<tk2dSprite>();
			DisplayEffectMapFly mDisplayEffectMapFly = gameObject.GetComponent<DisplayEffectMapFly>();
			mDisplayEffectMapFly._TargetAdd = this;
			mFlyList.Add(mDisplayEffectMapFly);
			
			displayEffectTarget.isAddEffect = false;
			displayEffectTarget.EffectObj = component;
			// Every copy reports its completion, so completedCount reaches effectCount.
			displayEffectTarget.completeCallBack = new DisplayEffect.SkillCompleteCallBack(this.processComplete);
			// Copy i is initialised after (i - 1) × 0.15 seconds: copy 1 at 0, copy 2 at 0.15 and
			// copy 3 at 0.30.
			Global.uiMsgReceive.StartCoroutine(this.DelayToInit(displayEffectTarget, (i-1)*0.15f));
		}
	}
	
	IEnumerator DelayToInit(DisplayEffectMCTarget t, float delay)
	{
		yield return new UnityEngine.WaitForSeconds(delay);
		t.TheInit();
	}
	
	public override void TheUpdate()
	{
		if (this.target != null) {
			// Only one copy is drawn and updated per frame, in turn, so with three copies each one
			// advances every third frame.
			this.mList[curUpdate].Draw(null, this.target.mPixelPositionX, -this.target.mPixelPositionY);
		} else {
			this.mList[curUpdate].Draw(null, this.mParam.paramX * 48, -this.mParam.paramY * 32);
		}
		this.mList[curUpdate].TheUpdate();
		curUpdate ++;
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
