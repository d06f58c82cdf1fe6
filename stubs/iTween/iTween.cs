// Stand-in for iTween: RotateBy with amount (whole turns), time, delay, easetype (linear, easeInExpo) and looptype loop.
using System;
using System.Collections;
using UnityEngine;

/// <summary>Added to the target by RotateBy; turns it frame by frame on Time.deltaTime and removes itself when done.</summary>
public class iTween : MonoBehaviour {
	Vector3 degrees;
	float time, delay, elapsed, done;
	bool expo, loop, finished;

	/// <summary>Pairs of key and value; keys are matched without regard to case.</summary>
	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void RotateBy(GameObject target, Hashtable args) {
		Hashtable h = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		Vector3 amount = h["amount"] is Vector3 v ? v : Vector3.zero;
		float time = h.ContainsKey("time") ? Convert.ToSingle(h["time"]) : 1;
		float delay = h.ContainsKey("delay") ? Convert.ToSingle(h["delay"]) : 0;
		if (time <= 0 && delay <= 0) {
			target.transform.eulerAngles = target.transform.eulerAngles + amount * 360;
			return;
		}
		iTween it = target.AddComponent<iTween>();
		it.degrees = amount * 360;
		it.time = time;
		it.delay = delay;
		it.expo = string.Equals(h["easetype"] as string, "easeInExpo", StringComparison.OrdinalIgnoreCase);
		it.loop = string.Equals(h["looptype"] as string, "loop", StringComparison.OrdinalIgnoreCase);
	}

	void Update() {
		if (finished) return;
		float dt = Time.deltaTime;
		if (delay > 0) {
			delay -= dt;
			if (delay > 0) return;
			dt = -delay;
			delay = 0;
		}
		elapsed += dt;
		while (true) {
			float f = time > 0 ? Math.Min(1, elapsed / time) : 1;
			float eased = f >= 1 ? 1 : !expo ? f : f <= 0 ? 0 : (float)Math.Pow(2, 10 * (f - 1));
			transform.eulerAngles = transform.eulerAngles + degrees * (eased - done);
			done = eased;
			if (f < 1) return;
			if (!loop || time <= 0) break;
			elapsed -= time;	// a loop starts over, carrying the time left
			done = 0;
		}
		finished = true;
		Destroy(this);
	}
}
