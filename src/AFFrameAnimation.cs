/*
 * Flip-book animation that sets the spriteName of every UISprite in spriteList to prefix plus a
 * frame number, stepping from suffixBegin to suffixEnd once per updateTime seconds. Frame names
 * are prebuilt into cacheFrameStrings and looked up by suffixNow - suffixBegin. After the last
 * frame it either deactivates the object when playOnceOnEnable is set, or wraps to the start and
 * optionally pauses for delayTime seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class AFFrameAnimation : MonoBehaviour
{
	/// <summary>
	/// Shared by every instance; with isRandom it hands successive instances successive starting
	/// frames.
	/// </summary>
	private static int randomSeed = -1;

	public List<UISprite> spriteList;

	public string prefix;

	public int suffixBegin;

	public int suffixEnd;

	public float updateTime;

	public float delayTime;

	[HideInInspector]
	public bool isRandom;

	public bool playOnceOnEnable;

	private float time;

	private float doDelayTime;

	private int suffixNow;

	private string[] cacheFrameStrings;

	private void Start()
	{
		this.SetupCacheFrameStrings();
		this.suffixNow = this.GetBegin();
		this.SetAllSprite();
	}

	public void ChangeAnimation(string prefix, int suffixBegin, int suffixEnd, float updateTime)
	{
		this.prefix = prefix;
		this.suffixBegin = suffixBegin;
		this.suffixEnd = suffixEnd;
		this.updateTime = updateTime;
		this.cacheFrameStrings = null;
		this.SetupCacheFrameStrings();
		if (this.suffixNow < this.suffixBegin)
		{
			this.suffixNow = this.suffixBegin;
		}
	}

	/// <summary>
	/// Example with isRandom and range 1..5: the first instance sees -1, resets the seed to 1 and
	/// starts at 1. The next sets suffixBegin to 1 and advances the seed to 2. The one after that
	/// starts at 2, so this method can move suffixBegin itself.
	/// </summary>
	private int GetBegin()
	{
		if (!this.isRandom)
		{
			return this.suffixBegin;
		}
		if (AFFrameAnimation.randomSeed < this.suffixBegin || AFFrameAnimation.randomSeed > this.suffixEnd)
		{
			AFFrameAnimation.randomSeed = this.suffixBegin;
			return this.suffixBegin;
		}
		this.suffixBegin = AFFrameAnimation.randomSeed;
		AFFrameAnimation.randomSeed++;
		return this.suffixBegin;
	}

	private void SetupCacheFrameStrings()
	{
		// The count is inclusive: begin 3 and end 7 build five names, prefix3 to prefix7. The
		// cache is rebuilt only when the count changes, which is why ChangeAnimation clears it
		// first.
		int num = this.suffixEnd - this.suffixBegin + 1;
		if (this.cacheFrameStrings == null || this.cacheFrameStrings.Length != num)
		{
			this.cacheFrameStrings = new string[num];
			for (int i = 0; i < num; i++)
			{
				this.cacheFrameStrings[i] = this.prefix + (i + this.suffixBegin);
			}
		}
	}

	/// <summary>
	/// Restarts from the first frame and activates the object; with playOnceOnEnable, UpdateFrame
	/// deactivates it again after the last frame.
	/// </summary>
	public void PlayOnce()
	{
		this.SetupCacheFrameStrings();
		this.suffixNow = this.suffixBegin;
		this.SetAllSprite();
		base.gameObject.SetActive(true);
	}

	private void Update()
	{
		// While a delay is pending, frame time does not accumulate.
		if (this.doDelayTime > 0f)
		{
			this.doDelayTime -= Time.deltaTime;
			return;
		}
		this.time += Time.deltaTime;
		if (this.time >= this.updateTime)
		{
			// Resetting to 0 rather than subtracting updateTime drops any overshoot, so a slow
			// frame delays the sequence instead of skipping frames.
			this.time = 0f;
			this.UpdateFrame();
		}
	}

	private void UpdateFrame()
	{
		this.suffixNow++;
		if (this.suffixNow > this.suffixEnd)
		{
			if (this.playOnceOnEnable)
			{
				base.gameObject.SetActive(false);
				return;
			}
			this.suffixNow = this.suffixBegin;
			if (this.delayTime > 0f)
			{
				this.doDelayTime = this.delayTime;
			}
		}
		this.SetAllSprite();
	}

	private string GetNowSpriteName()
	{
		return this.cacheFrameStrings[this.suffixNow - this.suffixBegin];
	}

	private void SetAllSprite()
	{
		string nowSpriteName = this.GetNowSpriteName();
		int count = this.spriteList.Count;
		for (int i = 0; i < count; i++)
		{
			this.spriteList[i].spriteName = nowSpriteName;
		}
	}
}
