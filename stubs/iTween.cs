// Stand-in for iTween, the tweening library: MoveTo brings an object in a straight line to the x, y, z it is given,
// over "time" seconds of frames; ease and loop types are taken, not modelled.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutBack, easeInBack }

	public enum LoopType { none }

	Hashtable args;
	Vector3 from;
	float startTime;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.from = target.transform.position;
		tween.startTime = Time.timeSinceLevelLoad;
	}

	void Update()
	{
		float t = Math.Min(1f, (Time.timeSinceLevelLoad - startTime) / Convert.ToSingle(args["time"]));
		var to = new Vector3(Axis("x", from.x), Axis("y", from.y), Axis("z", from.z));
		transform.position = from + (to - from) * t;
		if (t >= 1f)
		{
			gameObject.components.Remove(this);
		}
	}

	float Axis(string key, float now) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : now;
}
