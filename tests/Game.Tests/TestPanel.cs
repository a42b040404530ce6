using System.Reflection;
using UnityEngine;

/// <summary>
/// Panels as their prefabs hold them, for tests.
/// </summary>
public static class TestPanel
{
	// A panel as its prefab holds it: an inactive GameObject with T, and a child named as each
	// engine or NGUI field of T, holding that widget. The caller activates it.
	public static T Build<T>(Transform parent) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		if (parent != null)
			go.transform.SetParent(parent, false);
		T c = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			bool widget = typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.Assembly == typeof(UILabel).Assembly;
			if (f.FieldType != typeof(GameObject) && f.FieldType != typeof(Transform) && !widget)
				continue;
			GameObject child = new GameObject(f.Name);
			child.transform.SetParent(go.transform, false);
			f.SetValue(c, f.FieldType == typeof(GameObject) ? child : f.FieldType == typeof(Transform) ? (object)child.transform : child.AddComponent(f.FieldType));
		}
		return c;
	}

	public static T Live<T>(T c) where T : Component
	{
		c.gameObject.SetActive(true);
		return c;
	}

	// Prefabs live under an inactive holder, so they take no part in the scene.
	public static Transform Prefabs()
	{
		GameObject holder = new GameObject("Prefabs");
		holder.SetActive(false);
		return holder.transform;
	}
}
