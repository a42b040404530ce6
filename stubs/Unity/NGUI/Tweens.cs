// Stand-in for the NGUI plug-in: UITweener and the tweens the game uses (TweenPosition, TweenRotation), driven by Update and Time.deltaTime.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	float mDirection = 1f;
	float mDelayLeft;
	bool mStarted;

	// Puts the tweened value at factor (0 = from, 1 = to).
	protected abstract void OnUpdate(float factor);

	void Update()
	{
		// The delay is counted from the first frame after the tween was (re)started.
		if (!mStarted)
		{
			mStarted = true;
			mDelayLeft = delay;
		}
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= Time.deltaTime;
			return;
		}
		mFactor += mDirection * (duration > 0f ? Time.deltaTime / duration : 1f);
		bool finished = false;
		if (style == Style.Loop)
		{
			if (mFactor > 1f || mFactor < 0f)
				mFactor -= (float)System.Math.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 2f - mFactor;
				mDirection = -mDirection;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mDirection = -mDirection;
			}
		}
		else if (mFactor >= 1f || mFactor <= 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			finished = true;
		}
		OnUpdate(mFactor);
		if (finished)
		{
			// Disabled first, so a finish handler may start it again.
			enabled = false;
			mStarted = false;
			EventDelegate.Execute(onFinished);
		}
	}

	public void AddOnFinished(EventDelegate.Callback del)
	{
		if (onFinished == null)
			onFinished = new List<EventDelegate>();
		onFinished.Add(new EventDelegate(del));
	}

	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		mStarted = false;
		enabled = true;
	}

	public void PlayForward()
	{
		Play(true);
	}

	// Back to the start of the current direction (from when playing forward, to when playing in reverse).
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection > 0f ? 0f : 1f;
		OnUpdate(mFactor);
	}

	// Begin(): restart from factor 0 going forward, once.
	protected void Restart(float time)
	{
		duration = time;
		style = Style.Once;
		mFactor = 0f;
		mDirection = 1f;
		mStarted = false;
		enabled = true;
		if (time <= 0f)
		{
			OnUpdate(1f);
			enabled = false;
		}
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = factor >= 1f ? to : from + (to - from) * factor;
	}

	// Tweens go's local position from where it is now to pos.
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = go.GetComponent<TweenPosition>();
		if (comp == null)
			comp = go.AddComponent<TweenPosition>();
		comp.from = go.transform.localPosition;
		comp.to = pos;
		comp.Restart(duration);
		return comp;
	}
}

// from and to are Euler angles in degrees.
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localEulerAngles = factor >= 1f ? to : from + (to - from) * factor;
	}
}
