// Stand-in for the DOTween plug-in: Tween/Tweener, the Transform shortcuts, settings (ease, delay, OnComplete) and Kill.
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease
	{
		Linear,
		OutBack,
		OutCubic,
		OutElastic,
	}

	public abstract class Tween
	{
		internal float duration;
		internal float delay;
		/// <summary>
		/// A tween whose ease is never set stays Linear in this stub, unlike DOTween, whose default
		/// ease is OutQuad.
		/// </summary>
		internal Ease ease;
		internal TweenCallback onComplete;
		internal bool killed;

		float elapsed;
		bool started;

		// False once the tweened object is destroyed; the tween then ends without OnComplete.
		internal abstract bool TargetAlive();

		// Reads the start value, when the delay is over.
		internal abstract void Begin();

		internal abstract void Apply(float k, bool end);

		// Moves the tween on by dt seconds; false when it is over.
		internal bool Step(float dt)
		{
			if (killed)
				return false;
			if (!TargetAlive())
			{
				killed = true;
				return false;
			}
			elapsed += dt;
			if (elapsed < delay)
				return true;
			if (!started)
			{
				started = true;
				Begin();
			}
			float t = duration > 0f ? (elapsed - delay) / duration : 1f;
			if (t >= 1f)
			{
				Complete();
				return false;
			}
			Apply(Evaluate(t), false);
			return true;
		}

		internal void Complete()
		{
			if (killed)
				return;
			if (!started)
			{
				started = true;
				Begin();
			}
			Apply(1f, true);
			killed = true;
			if (onComplete != null)
				onComplete();
		}

		float Evaluate(float t)
		{
			switch (ease)
			{
				case Ease.OutCubic:
					return 1f - (1f - t) * (1f - t) * (1f - t);
				case Ease.OutBack:
				{
					const float s = 1.70158f;
					float u = t - 1f;
					return u * u * ((s + 1f) * u + s) + 1f;
				}
				case Ease.OutElastic:
				{
					if (t <= 0f || t >= 1f)
						return t;
					const float p = 0.3f;
					return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - p / 4f) * (2f * Mathf.PI) / p) + 1f;
				}
				default:
					return t;
			}
		}
	}

	// A tween of one Vector3 of a Transform.
	public class Tweener : Tween
	{
		readonly Transform target;
		readonly System.Func<Vector3> getter;
		readonly System.Action<Vector3> setter;
		readonly Vector3 endValue;
		readonly bool snapping;
		Vector3 startValue;

		internal Tweener(Transform target, System.Func<Vector3> getter, System.Action<Vector3> setter, Vector3 endValue, float duration, bool snapping)
		{
			this.target = target;
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.snapping = snapping;
			TweenRunner.Add(this);
		}

		internal override bool TargetAlive()
		{
			return target != null;
		}

		internal override void Begin()
		{
			startValue = getter();
		}

		internal override void Apply(float k, bool end)
		{
			if (!TargetAlive())
				return;
			Vector3 v = end ? endValue : startValue + (endValue - startValue) * k;
			if (snapping)
				v = new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
			setter(v);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return new Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, snapping);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration, false);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			if (t != null)
				t.ease = ease;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			if (t != null)
				t.delay = delay;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null)
				t.onComplete = action;
			return t;
		}
	}

	public static class TweenExtensions
	{
		// Stops the tween where it is; with complete it first jumps to the end and calls OnComplete.
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null)
				return;
			if (complete && t.TargetAlive())
				t.Complete();
			t.killed = true;
		}
	}
}
