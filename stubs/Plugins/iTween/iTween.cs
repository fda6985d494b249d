// Stand-in for iTween (iTween): tweens run by a component on the moved object and updated each frame.
// MoveTo carries the transform to its target over the given time; ShakePosition shakes it about where it
// stands, less and less, and leaves it back there.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private enum Kind
	{
		Move,
		Shake
	}

	private Kind kind;
	private float duration;
	private float elapsed;
	private Vector3 from;
	private Vector3 to;       // the target (Move) or the largest offset on each axis (Shake)

	// Pairs of a name and a value: Hash("x", 0.15f, "time", 0.15f).
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hashtable = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hashtable[args[i]] = args[i + 1];
		return hashtable;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Launch(target, Kind.Move, target.transform.position, position, time);
	}

	// "x", "y", "z": the largest offset on each axis; "time": seconds.
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Vector3 amount = new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z"));
		Launch(target, Kind.Shake, target.transform.position, amount, Number(args, "time"));
	}

	private static float Number(Hashtable args, string name)
	{
		return args.ContainsKey(name) ? Convert.ToSingle(args[name]) : 0f;
	}

	private static void Launch(GameObject target, Kind kind, Vector3 from, Vector3 to, float time)
	{
		// A new tween of a kind takes over from one of that kind still running on the object.
		foreach (iTween running in target.GetComponents<iTween>())
		{
			if (running.kind == kind && running.enabled)
			{
				if (kind == Kind.Shake)
					from = running.from;
				running.enabled = false;
				Destroy(running);
			}
		}

		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.duration = time;
		if (time <= 0f)
			tween.Finish();
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= duration)
		{
			Finish();
			return;
		}

		float t = elapsed / duration;
		if (kind == Kind.Move)
		{
			transform.position = Vector3.Lerp(from, to, t);
		}
		else
		{
			float strength = 1f - t;
			transform.position = from + new Vector3(Offset(to.x), Offset(to.y), Offset(to.z)) * strength;
		}
	}

	private static float Offset(float amount)
	{
		return UnityEngine.Random.Range(-amount, amount);
	}

	private void Finish()
	{
		transform.position = kind == Kind.Move ? to : from;
		enabled = false;
		Destroy(this);
	}
}
