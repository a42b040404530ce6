// Stand-in for the Unity engine: Component, Behaviour and the simple built-in components (Renderer, Collider, Camera, Animator, AudioSource).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Components pass every lookup on to their object, and the built-in ones only hold fields:
	/// nothing renders, collides, plays sound or animates, unlike in Unity.
	/// </summary>
	public class Component : Object
	{
		internal GameObject attachedObject;

		public GameObject gameObject
		{
			get { return attachedObject; }
		}

		public Transform transform
		{
			get { return attachedObject == null ? null : attachedObject.transform; }
		}

		public override string name
		{
			get { return attachedObject == null ? base.name : attachedObject.name; }
			set
			{
				if (attachedObject == null)
					base.name = value;
				else
					attachedObject.name = value;
			}
		}

		public T GetComponent<T>()
		{
			return attachedObject.GetComponent<T>();
		}

		public Component GetComponent(System.Type type)
		{
			return attachedObject.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return attachedObject.GetComponent(type);
		}

		public T[] GetComponents<T>()
		{
			return attachedObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return attachedObject.GetComponentInChildren<T>();
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return attachedObject.GetComponentInChildren<T>(includeInactive);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return attachedObject.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return attachedObject.GetComponentsInChildren<T>(includeInactive);
		}

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
		{
			attachedObject.GetComponentsInChildren(includeInactive, result);
		}

		public T GetComponentInParent<T>()
		{
			return attachedObject.GetComponentInParent<T>();
		}

		public T[] GetComponentsInParent<T>()
		{
			return attachedObject.GetComponentsInParent<T>();
		}

		public T[] GetComponentsInParent<T>(bool includeInactive)
		{
			return attachedObject.GetComponentsInParent<T>(includeInactive);
		}

		// Called when the activation or enabled state may have changed; MonoBehaviour runs its lifecycle from it.
		internal virtual void StateChanged()
		{
		}

		// End of frame: a destroyed component leaves its object (a Transform goes only with its object).
		internal override void DestroyNow()
		{
			if (objDestroyed)
				return;
			if (this is Transform && !attachedObject.objDestroyed && !attachedObject.destroyPending)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
				return;
			}
			objDestroyed = true;
			if (!attachedObject.destroyPending)
				attachedObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				StateChanged();
			}
		}

		public bool isActiveAndEnabled
		{
			get { return isEnabled && attachedObject != null && attachedObject.activeInHierarchy; }
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class AudioSource : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public float speed = 1f;

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;

		// The first enabled camera tagged "MainCamera"; the stand-in scene has none, so one is made when first asked for.
		public static Camera main
		{
			get
			{
				foreach (GameObject g in FrameLoop.objects)
				{
					if (g.tag == "MainCamera" && g.activeInHierarchy)
					{
						Camera c = g.GetComponent<Camera>();
						if (c != null && c.enabled)
							return c;
					}
				}
				// Unlike Unity, which returns null when no enabled, active camera is tagged
				// MainCamera, this stub makes a new camera and returns it.
				GameObject cam = new GameObject("Main Camera");
				cam.tag = "MainCamera";
				return cam.AddComponent<Camera>();
			}
		}

		// Orthographic mapping: the screen's height spans 2 * orthographicSize world units around the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			// The camera's rotation is ignored and every camera is treated as orthographic, unlike
			// Unity, which uses the camera's rotation and projection.
			float half = Screen.height / 2f;
			float x = (position.x - Screen.width / 2f) / half * orthographicSize;
			float y = (position.y - half) / half * orthographicSize;
			return transform.position + new Vector3(x, y, position.z);
		}
	}
}
