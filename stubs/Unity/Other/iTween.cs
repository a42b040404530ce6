// Stand-in for the iTween plug-in: Hash, ShakeRotation and Stop, run as a component on the shaken object.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 amount;
	float time = 1f;
	float delay;
	bool loop;
	float elapsed;
	Vector3 startAngles;
	bool started;
	readonly System.Random random = new System.Random();

	// Builds a table from name, value pairs.
	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// Shakes the object's rotation by up to amount degrees ("x", "y", "z" or "amount"), fading out over "time" seconds
	// after "delay"; with "looptype" "loop" or "pingPong" it starts over until stopped. Keys are not case-sensitive.
	public static void ShakeRotation(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		Vector3 a = Vector3.zero;
		object value;
		if (TryGet(args, "amount", out value))
			a = (Vector3)value;
		if (TryGet(args, "x", out value))
			a.x = System.Convert.ToSingle(value);
		if (TryGet(args, "y", out value))
			a.y = System.Convert.ToSingle(value);
		if (TryGet(args, "z", out value))
			a.z = System.Convert.ToSingle(value);
		tween.amount = a;
		if (TryGet(args, "time", out value))
			tween.time = System.Convert.ToSingle(value);
		if (TryGet(args, "delay", out value))
			tween.delay = System.Convert.ToSingle(value);
		if (TryGet(args, "looptype", out value))
		{
			string loopType = value.ToString().ToLowerInvariant();
			tween.loop = loopType == "loop" || loopType == "pingpong";
		}
	}

	// Ends every iTween on the object (and its children when includechildren); the rotation stays where it is.
	public static void Stop(GameObject target, bool includechildren)
	{
		iTween[] tweens = includechildren ? target.GetComponentsInChildren<iTween>(true) : target.GetComponents<iTween>();
		foreach (iTween tween in tweens)
		{
			tween.enabled = false;
			Destroy(tween);
		}
	}

	static bool TryGet(Hashtable args, string key, out object value)
	{
		foreach (DictionaryEntry e in args)
		{
			if (string.Equals(e.Key as string, key, System.StringComparison.OrdinalIgnoreCase))
			{
				value = e.Value;
				return true;
			}
		}
		value = null;
		return false;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!started)
		{
			started = true;
			startAngles = transform.eulerAngles;
		}
		float t = time > 0f ? (elapsed - delay) / time : 1f;
		if (t >= 1f)
		{
			transform.eulerAngles = startAngles;
			if (loop)
			{
				elapsed = delay;
				return;
			}
			enabled = false;
			Destroy(this);
			return;
		}
		float k = 1f - t;
		transform.eulerAngles = new Vector3(
			startAngles.x + Shake(amount.x) * k,
			startAngles.y + Shake(amount.y) * k,
			startAngles.z + Shake(amount.z) * k);
	}

	float Shake(float range)
	{
		return ((float)random.NextDouble() * 2f - 1f) * range;
	}
}
