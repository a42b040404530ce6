// Stand-in for the Unity engine: the base Object class (names, null-on-destroy, Destroy, Instantiate).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		readonly int id = ++nextId;

		// Set once the object is really destroyed (end of frame); from then on it compares equal to null.
		internal bool objDestroyed;
		// Set as soon as Destroy was called, so it is destroyed only once.
		internal bool destroyPending;

		string objName = "";

		public virtual string name
		{
			get { return objName; }
			set { objName = value; }
		}

		public int GetInstanceID()
		{
			return id;
		}

		public override string ToString()
		{
			return objDestroyed ? "null" : name + " (" + GetType().FullName + ")";
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.objDestroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			if (other != null && !(other is Object))
				return false;
			return this == (other as Object);
		}

		public override int GetHashCode()
		{
			return id;
		}

		// Destroy takes effect at the end of the current frame (FrameLoop.Step), like Unity.
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
				return;
			FrameLoop.ScheduleDestroy(obj, t);
		}

		// Called at the end of the frame to really destroy the object; GameObject and Component override it.
		internal virtual void DestroyNow()
		{
			objDestroyed = true;
		}

		public static Object Instantiate(Object original)
		{
			return Clone(original, null);
		}

		public static Object Instantiate(Object original, Transform parent)
		{
			return Clone(original, parent);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Clone(original, null);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Clone(original, parent);
		}

		static Object Clone(Object original, Transform parent)
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject sourceObject = original as GameObject;
			Component comp = original as Component;
			if (sourceObject == null && comp == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.ResetIdentity();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject source = sourceObject != null ? sourceObject : comp.gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject root = source.CopyTree(map);
			root.name = source.name + "(Clone)";
			foreach (var pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			}
			// With a parent the copy keeps the original's local placement under it; without one, its world placement.
			if (parent != null)
				root.transform.SetParent(parent, false);
			else
			{
				root.transform.position = source.transform.position;
				root.transform.rotation = source.transform.rotation;
				root.transform.localScale = source.transform.lossyScale;
			}
			// Awake / OnEnable for the whole copy, now that every field is in place.
			foreach (var pair in map)
			{
				GameObject g = pair.Value as GameObject;
				if (g != null)
					g.inert = false;
			}
			root.RefreshTree();
			return sourceObject != null ? (Object)root : map[comp];
		}

		void ResetIdentity()
		{
			typeof(Object).GetField("id", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, ++nextId);
			objDestroyed = false;
			destroyPending = false;
		}

		// The engine's own bookkeeping fields are not copied, nor readonly fields (the constructor set them); every other field is.
		static bool IsEngineBase(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform);
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly)
						continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		// Shallow copy; references into the copied tree point at the copies, arrays and lists get their own copy.
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
			{
				Object copy;
				return map.TryGetValue(o, out copy) ? copy : value;
			}
			Array arr = value as Array;
			if (arr != null && arr.Rank == 1)
			{
				Array a = (Array)arr.Clone();
				for (int i = 0; i < a.Length; i++)
					a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)value;
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in src)
					list.Add(Remap(item, map));
				return list;
			}
			return value;
		}
	}
}
