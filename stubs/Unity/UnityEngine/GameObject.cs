// Stand-in for the Unity engine: GameObject (components, activation, Find, SendMessage).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each object adds itself to FrameLoop.objects and owns its components and a Transform. A
	/// change in activation walks the whole tree through RefreshTree, so the behaviours in it are
	/// brought in line. Destruction waits for the frame loop's end-of-frame pass.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		// Not in the scene (never active, no lifecycle): a copy Instantiate is still filling in, or a Resources placeholder asset.
		internal bool inert;
		bool active = true;
		readonly Transform tr;

		public int layer;
		/// <summary>
		/// This stub takes any string as a tag, unlike Unity, which throws for a tag that is not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			tr = new Transform();
			Attach(tr);
			FrameLoop.objects.Add(this);
		}

		public Transform transform
		{
			get { return tr; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return !objDestroyed && !inert && active && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			RefreshTree();
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject g in Tree())
				g.active = state;
			RefreshTree();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform))
				return null;
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			if (!inert)
				c.StateChanged();
			return c;
		}

		internal void Attach(Component c)
		{
			c.attachedObject = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
				FrameLoop.behaviours.Add(mb);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (!c.objDestroyed && c is T)
					return (T)(object)c;
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.objDestroyed && type.IsInstanceOfType(c))
					return c;
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
			{
				if (!c.objDestroyed && c.GetType().Name == type)
					return c;
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			Collect(list, false, true);
			return list.ToArray();
		}

		void Collect<T>(List<T> list, bool children, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			foreach (Component c in components)
			{
				if (!c.objDestroyed && c is T)
					list.Add((T)(object)c);
			}
			if (children)
			{
				foreach (Transform child in tr.children.ToArray())
					child.gameObject.Collect(list, true, includeInactive);
			}
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(list, true, includeInactive);
			return list.Count > 0 ? list[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(list, true, includeInactive);
			return list.ToArray();
		}

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
		{
			result.Clear();
			Collect(result, true, includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			T[] all = GetComponentsInParent<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInParent<T>()
		{
			return GetComponentsInParent<T>(false);
		}

		public T[] GetComponentsInParent<T>(bool includeInactive)
		{
			var list = new List<T>();
			for (Transform t = tr; t != null; t = t.parent)
			{
				GameObject g = t.gameObject;
				if (!includeInactive && !g.activeInHierarchy)
					continue;
				foreach (Component c in g.components)
				{
					if (!c.objDestroyed && c is T)
						list.Add((T)(object)c);
				}
			}
			return list.ToArray();
		}

		// Finds an active object by name, or by a path "a/b/c" (a leading "/" anchors it at a root object).
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			bool rooted = name.StartsWith("/");
			foreach (GameObject g in FrameLoop.objects)
			{
				if (g.objDestroyed || !g.activeInHierarchy || g.name != parts[parts.Length - 1])
					continue;
				Transform t = g.tr;
				int i = parts.Length - 2;
				for (; i >= 0; i--)
				{
					t = t.parent;
					if (t == null || t.name != parts[i])
						break;
				}
				if (i < 0 && (!rooted || t.parent == null))
					return g;
			}
			return null;
		}

		// Calls the method (public or not) on every MonoBehaviour of this object, with the value if it takes one.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.objDestroyed)
					continue;
				MethodInfo m = FrameLoop.FindMethod(c.GetType(), methodName, true);
				if (m == null)
					continue;
				received = true;
				object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
				try
				{
					m.Invoke(c, args);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogException(e.InnerException);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// This object and all its descendants, parents first.
		internal List<GameObject> Tree()
		{
			var list = new List<GameObject>();
			AddTree(list);
			return list;
		}

		void AddTree(List<GameObject> list)
		{
			list.Add(this);
			foreach (Transform child in tr.children)
				child.gameObject.AddTree(list);
		}

		// Brings Awake/OnEnable/OnDisable of every behaviour in the tree in line with the activation state.
		internal void RefreshTree()
		{
			foreach (GameObject g in Tree())
			{
				foreach (Component c in g.components.ToArray())
					c.StateChanged();
			}
		}

		// Copies this tree (objects, components, transforms), filling map with original → copy; fields are copied later.
		internal GameObject CopyTree(Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(name);
			copy.inert = true;
			copy.active = active;
			copy.layer = layer;
			copy.tag = tag;
			map[this] = copy;
			map[tr] = copy.tr;
			copy.tr.CopyLocal(tr);
			foreach (Component c in components)
			{
				if (c is Transform || c.objDestroyed)
					continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in tr.children)
			{
				GameObject cg = child.gameObject.CopyTree(map);
				cg.tr.SetParent(copy.tr, false);
			}
			return copy;
		}

		// End of frame: OnDisable then OnDestroy for the whole tree, then everything is marked destroyed.
		internal override void DestroyNow()
		{
			if (objDestroyed)
				return;
			List<GameObject> tree = Tree();
			foreach (GameObject g in tree)
				g.destroyPending = true;
			foreach (GameObject g in tree)
			{
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null)
						mb.DisableNow();
				}
			}
			foreach (GameObject g in tree)
			{
				foreach (Component c in g.components.ToArray())
					c.DestroyNow();
			}
			foreach (GameObject g in tree)
			{
				g.objDestroyed = true;
				FrameLoop.objects.Remove(g);
			}
			tr.DetachFromParent();
		}
	}
}
