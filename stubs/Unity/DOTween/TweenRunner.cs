// Stand-in for the DOTween plug-in: the hidden component that moves every live tween on each frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
	internal class TweenRunner : MonoBehaviour
	{
		static TweenRunner instance;
		static readonly List<Tween> tweens = new List<Tween>();

		internal static void Add(Tween t)
		{
			// A runner destroyed with its scene (or a FrameLoop reset) takes its old tweens with it.
			if (instance == null)
			{
				tweens.Clear();
				instance = new GameObject("[DOTween]").AddComponent<TweenRunner>();
			}
			tweens.Add(t);
		}

		void Update()
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.Step(Time.deltaTime))
					tweens.Remove(t);
			}
		}
	}
}
