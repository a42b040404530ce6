// Stand-in for the Unity engine: MonoBehaviour (lifecycle messages, coroutines, Invoke) and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool lifeAwoken;
		internal bool lifeStarted;
		// True between OnEnable and OnDisable.
		internal bool lifeEnabled;
		internal readonly List<Coroutine> lifeCoroutines = new List<Coroutine>();
		internal readonly List<InvokeEntry> lifeInvokes = new List<InvokeEntry>();

		internal class InvokeEntry
		{
			public string method;
			public float due;
			public float rate;
		}

		// Runs a lifecycle message (a method without parameters, private ones included) if the class has one.
		internal void CallMessage(string message)
		{
			MethodInfo m = FrameLoop.FindMethod(GetType(), message, false);
			if (m == null)
				return;
			try
			{
				object result = m.Invoke(this, null);
				IEnumerator routine = result as IEnumerator;
				if (routine != null && !objDestroyed)
					StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		internal override void StateChanged()
		{
			if (objDestroyed || attachedObject == null)
				return;
			bool goActive = attachedObject.activeInHierarchy;
			if (goActive && !lifeAwoken)
			{
				lifeAwoken = true;
				CallMessage("Awake");
				if (objDestroyed)
					return;
				goActive = attachedObject.activeInHierarchy;
			}
			if (!goActive)
				StopAllCoroutines();
			bool want = goActive && enabled && lifeAwoken;
			if (want == lifeEnabled)
				return;
			lifeEnabled = want;
			CallMessage(want ? "OnEnable" : "OnDisable");
		}

		internal void DisableNow()
		{
			if (!lifeEnabled)
				return;
			lifeEnabled = false;
			CallMessage("OnDisable");
		}

		internal override void DestroyNow()
		{
			if (objDestroyed)
				return;
			DisableNow();
			if (lifeAwoken)
				CallMessage("OnDestroy");
			StopAllCoroutines();
			lifeInvokes.Clear();
			base.DestroyNow();
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Begin(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = FrameLoop.FindMethod(GetType(), methodName, false);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be lifeStarted!");
				return null;
			}
			return Begin((IEnumerator)m.Invoke(this, null), methodName);
		}

		Coroutine Begin(IEnumerator routine, string methodName)
		{
			if (routine == null)
				throw new NullReferenceException("routine is null");
			if (attachedObject == null || !attachedObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be lifeStarted because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine, methodName);
			lifeCoroutines.Add(c);
			c.Advance();
			return c;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
				routine.Stop();
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in lifeCoroutines.ToArray())
			{
				if (c.root == routine)
					c.Stop();
			}
		}

		// Stops only the coroutines started by this name, as in Unity.
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in lifeCoroutines.ToArray())
			{
				if (c.methodName == methodName)
					c.Stop();
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in lifeCoroutines.ToArray())
				c.Stop();
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			lifeInvokes.Add(new InvokeEntry { method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke()
		{
			lifeInvokes.Clear();
		}

		public void CancelInvoke(string methodName)
		{
			lifeInvokes.RemoveAll(e => e.method == methodName);
		}

		// Called by the frame loop: runs the invokes that are due.
		internal void RunInvokes()
		{
			foreach (InvokeEntry e in lifeInvokes.ToArray())
			{
				if (objDestroyed)
					return;
				if (!lifeInvokes.Contains(e) || e.due > Time.time + FrameLoop.Epsilon)
					continue;
				if (e.rate > 0)
					e.due += e.rate;
				else
					lifeInvokes.Remove(e);
				MethodInfo m = FrameLoop.FindMethod(GetType(), e.method, false);
				if (m == null)
				{
					Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + e.method + " couldn't be called.");
					continue;
				}
				try
				{
					m.Invoke(this, null);
				}
				catch (TargetInvocationException ex)
				{
					Debug.LogException(ex.InnerException);
				}
			}
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	// A running coroutine: a stack of iterators (a yielded IEnumerator runs nested on top) and what the top waits for.
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator root;
		internal readonly string methodName;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		// What the coroutine waits for: the frame (and game time) it may resume at, another coroutine, a WWW, or the end of a frame.
		int resumeFrame;
		float resumeTime;
		Coroutine waitCoroutine;
		WWW waitWWW;
		internal bool atEndOfFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			root = routine;
			this.methodName = methodName;
			stack.Push(routine);
		}

		internal void Stop()
		{
			done = true;
			owner.lifeCoroutines.Remove(this);
		}

		// Whether the coroutine may resume in the current frame's coroutine step.
		internal bool Ready
		{
			get
			{
				if (done || atEndOfFrame)
					return false;
				if (waitCoroutine != null)
					return waitCoroutine.done;
				if (waitWWW != null)
					return waitWWW.isDone;
				return Time.frameCount >= resumeFrame && Time.time >= resumeTime - FrameLoop.Epsilon;
			}
		}

		internal bool ReadyAtEndOfFrame
		{
			get { return !done && atEndOfFrame && Time.frameCount >= resumeFrame; }
		}

		// Runs the coroutine to its next yield and records what it waits for.
		internal void Advance()
		{
			waitCoroutine = null;
			waitWWW = null;
			atEndOfFrame = false;
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					more = false;
					stack.Clear();
				}
				if (done)
					return;
				if (!more)
				{
					if (stack.Count > 0)
						stack.Pop();
					if (stack.Count == 0)
						Stop();
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null)
				{
					stack.Push(nested);
					continue;
				}
				// A frame in progress resumes next frame; outside a frame, the next frame is the next Step.
				int next = Time.frameCount + 1;
				resumeFrame = next;
				resumeTime = 0;
				if (y is WaitForSeconds)
					resumeTime = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is WaitForEndOfFrame)
				{
					atEndOfFrame = true;
					resumeFrame = FrameLoop.InFrame && !FrameLoop.InEndOfFrame ? Time.frameCount : next;
				}
				else if (y is Coroutine)
					waitCoroutine = (Coroutine)y;
				else if (y is WWW)
					waitWWW = (WWW)y;
				return;
			}
		}
	}
}
