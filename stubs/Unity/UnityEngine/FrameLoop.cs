// Stand-in for the Unity engine: the frame loop that drives behaviours, coroutines, invokes and destroys, and Time.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	// Runs the engine's frames on the calling thread; game time advances a fixed step per frame, so runs are deterministic.
	public static class FrameLoop
	{
		public static int FrameRate = 30;

		internal const float Epsilon = 1e-4f;
		// Every live GameObject and MonoBehaviour, in creation order.
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool InFrame;
		internal static bool InEndOfFrame;
		internal static bool quit;

		// Runs exactly one frame.
		public static void Step()
		{
			Time.BeginFrame();
			InFrame = true;
			try
			{
				MonoBehaviour[] list = behaviours.ToArray();
				foreach (MonoBehaviour mb in list)
				{
					if (!mb.lifeStarted && Live(mb))
					{
						mb.lifeStarted = true;
						mb.CallMessage("Start");
					}
				}
				while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + Epsilon)
				{
					Time.fixedTime += Time.fixedDeltaTime;
					CallAll(list, "FixedUpdate");
				}
				CallAll(list, "Update");
				foreach (MonoBehaviour mb in list)
				{
					if (mb.objDestroyed)
						continue;
					mb.RunInvokes();
					foreach (Coroutine c in mb.lifeCoroutines.ToArray())
					{
						if (c.Ready)
							c.Advance();
					}
				}
				CallAll(list, "LateUpdate");
				InEndOfFrame = true;
				foreach (MonoBehaviour mb in behaviours.ToArray())
				{
					foreach (Coroutine c in mb.lifeCoroutines.ToArray())
					{
						if (c.ReadyAtEndOfFrame)
							c.Advance();
					}
				}
				RunDestroys();
				behaviours.RemoveAll(mb => mb.objDestroyed);
			}
			finally
			{
				InFrame = false;
				InEndOfFrame = false;
			}
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.objDestroyed && mb.lifeEnabled;
		}

		static void CallAll(MonoBehaviour[] list, string message)
		{
			foreach (MonoBehaviour mb in list)
			{
				if (mb.lifeStarted && Live(mb))
					mb.CallMessage(message);
			}
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			if (obj.destroyPending)
				return;
			pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void RunDestroys()
		{
			foreach (var pair in pendingDestroys.ToArray())
			{
				if (pair.Value > Time.time + Epsilon)
					continue;
				pendingDestroys.Remove(pair);
				Object obj = pair.Key;
				if (obj.objDestroyed || obj.destroyPending)
					continue;
				obj.destroyPending = true;
				obj.DestroyNow();
			}
		}

		// Steps frames until Application.Quit() or until the game time has advanced by seconds; realTime keeps the FrameRate pace.
		public static void Run(float seconds, bool realTime = true)
		{
			RunUntil(null, seconds, realTime);
		}

		// Steps frames (real-time paced) until done() is true; false on Quit or after maxSeconds of game time.
		public static bool RunUntil(Func<bool> done, float maxSeconds)
		{
			return RunUntil(done, maxSeconds, true);
		}

		static bool RunUntil(Func<bool> done, float maxSeconds, bool realTime)
		{
			float end = Time.time + maxSeconds;
			Stopwatch clock = Stopwatch.StartNew();
			long frames = 0;
			while (!quit)
			{
				if (done != null && done())
					return true;
				if (Time.time >= end - Epsilon)
					return false;
				Step();
				frames++;
				if (realTime)
				{
					long wait = frames * 1000 / FrameRate - clock.ElapsedMilliseconds;
					if (wait > 0)
						Thread.Sleep((int)wait);
				}
			}
			return false;
		}

		// Destroys every live object at once and clears the scene, the quit flag, Time and the PlayerPrefs cache.
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (!g.objDestroyed && g.transform.parent == null)
				{
					g.destroyPending = true;
					g.DestroyNow();
				}
			}
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb.objDestroyed)
				{
					mb.destroyPending = true;
					mb.DestroyNow();
				}
			}
			objects.Clear();
			behaviours.Clear();
			pendingDestroys.Clear();
			quit = false;
			Time.Reset();
			PlayerPrefs.ClearCache();
		}

		// Finds a method by name on the type or its base classes below MonoBehaviour, private ones included; cached per type and name.
		internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
		{
			string key = type.FullName + ":" + name + ":" + withArgument;
			MethodInfo found;
			lock (methods)
			{
				if (methods.TryGetValue(key, out found))
					return found;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
						continue;
					int n = m.GetParameters().Length;
					if (n == 0 || (withArgument && n == 1))
					{
						found = m;
						if (withArgument == (n == 1))
							break;
					}
				}
			}
			lock (methods)
				methods[key] = found;
			return found;
		}
	}

	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static double gameTime;

		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		internal static float fixedTime;
		public static int frameCount { get; private set; }

		public static float realtimeSinceStartup
		{
			get { return (float)clock.Elapsed.TotalSeconds; }
		}

		internal static void BeginFrame()
		{
			frameCount++;
			unscaledDeltaTime = 1f / FrameLoop.FrameRate;
			deltaTime = timeScale / FrameLoop.FrameRate;
			gameTime += deltaTime;
			time = (float)gameTime;
		}

		internal static void Reset()
		{
			gameTime = 0;
			time = 0;
			deltaTime = 0;
			unscaledDeltaTime = 0;
			fixedTime = 0;
			frameCount = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
		}
	}
}
