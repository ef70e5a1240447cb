// Stands in for the outside iTween library: MoveTo along x with the keys the level strip uses,
// written from its callers here. After the delay the object moves to x over the time along the curve.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutBack, easeInBack }
	public enum LoopType { none }

	const float overshoot = 1.70158f;
	float x, time, delay, elapsed, from;
	EaseType easeType;
	bool moving;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		// A missing key throws here; iTween itself uses a default.
		tween.x = (float)args["x"];
		tween.time = (float)args["time"];
		tween.delay = (float)args["delay"];
		tween.easeType = (EaseType)args["easeType"];
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!moving) {
			moving = true;
			from = transform.position.x;
		}
		float t = Math.Min(1f, (elapsed - delay) / time), back = t - 1;
		float eased = easeType == EaseType.easeInBack ? t * t * ((overshoot + 1) * t - overshoot) : 1 + back * back * ((overshoot + 1) * back + overshoot);
		transform.position = new Vector3(from + (x - from) * eased, transform.position.y, transform.position.z);
		if (t >= 1)
			enabled = false;
	}
}
