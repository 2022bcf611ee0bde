// Replacement of the iTween tween library (see README.md): only ValueTo, Hash and Stop, as the game uses them.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A tween is a component on its target: after its delay it sends onupdate with a value that goes
/// linearly from "from" to "to" over "time" seconds, then oncomplete with oncompleteparams, and
/// removes itself. The game never scales time, so ignoretimescale changes nothing.
/// </summary>
public class iTween : MonoBehaviour
{
	float from;
	float to;
	float time;
	float delay;
	float elapsed;
	string onUpdate;
	string onComplete;
	object onCompleteParams;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = Convert.ToSingle(args["from"]);
		tween.to = Convert.ToSingle(args["to"]);
		tween.time = Convert.ToSingle(args["time"]);
		tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0;
		tween.onUpdate = args["onupdate"] as string;
		tween.onComplete = args["oncomplete"] as string;
		tween.onCompleteParams = args["oncompleteparams"];
	}

	/// <summary>
	/// Removes every tween of the object; none of them sends anything more.
	/// </summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			Destroy(tween);
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
		{
			return;
		}

		float step = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
		if (onUpdate != null)
		{
			gameObject.SendMessage(onUpdate, from + (to - from) * step);
		}
		if (step >= 1)
		{
			Destroy(this);
			if (onComplete != null)
			{
				gameObject.SendMessage(onComplete, onCompleteParams);
			}
		}
	}
}
