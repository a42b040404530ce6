/*
 * One level point. Init shows or hides its frame animation and sets its light fill to full or
 * empty, keeping the level for later. playTween grows the fill over frames in a coroutine and
 * stores a callback that receives that level plus one. Starting a new tween stops any running one
 * first.
 */
using System;
using System.Collections;
using UnityEngine;

public class wuhunPoint : MonoBehaviour
{
	public GameObject FrameAnim;
	public UISprite Light;
	private int mLevel;
	private Action<int> callBack;
	private Coroutine IEnum;

	public void Init(int level, bool activityP, bool activityL)
	{
		this.mLevel = level;
		if (activityP)
		{
			GameObjectExpand.AFShow(this.FrameAnim);
		}
		else
		{
			GameObjectExpand.AFHide(this.FrameAnim);
		}
		if (activityL)
		{
			this.Light.fillAmount = 1f;
		}
		else
		{
			this.Light.fillAmount = 0f;
		}
	}

	public void playTween(Action<int> callback)
	{
		if (this.IEnum != null)
		{
			base.StopCoroutine(this.IEnum);
		}
		this.callBack = callback;
		this.IEnum = base.StartCoroutine(this.fillAmount());
	}

	/// <summary>
	/// Adds 0.075 every two end-of-frame waits; from 0 it takes 14 steps, about 28 frames, to pass
	/// 1, and is then clamped to 1.
	/// </summary>
	private IEnumerator fillAmount()
	{
		while (this.Light.fillAmount < 1f)
		{
			this.Light.fillAmount += 0.075f;
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			if (this.Light.fillAmount > 1f)
			{
				this.Light.fillAmount = 1f;
				yield break;
			}
		}
		// Runs only when the loop exits through its condition; clearing the callback afterwards
		// makes it fire at most once per playTween.
		if (this.callBack != null)
		{
			this.callBack(this.mLevel + 1);
			this.callBack = null;
		}
		yield break;
	}
}
