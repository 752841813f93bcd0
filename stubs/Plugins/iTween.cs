// Stand-in for the iTween animation plugin (not its code): MoveTo and ScaleTo with the hash keys
// the game passes, run in the frame loop by a component added to the moved object; every ease is
// linear, and "looktime" and "orienttopath" are ignored.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	/// <summary>Tweens not yet finished, to find the one a new tween of the same kind replaces.</summary>
	static readonly List<iTween> running = new List<iTween>();

	bool scaling, begun, finished;
	float delay, time, elapsed;
	Vector3 start;
	Vector3[] points;
	string oncomplete;
	GameObject oncompletetarget;

	/// <summary>Keys and values in turn; the keys are matched without regard to case.</summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo (GameObject target, Vector3 position, float time) {
		MoveTo(target, Hash("position", position, "time", time));
	}

	/// <summary>To "position", or through the "path" points in order, in world space.</summary>
	public static void MoveTo (GameObject target, Hashtable args) { Launch(target, args, false); }

	/// <summary>To the local "scale".</summary>
	public static void ScaleTo (GameObject target, Hashtable args) { Launch(target, args, true); }

	static void Launch (GameObject target, Hashtable args, bool scaling) {
		args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		foreach (iTween old in running)
			if (old && old.gameObject == target && old.scaling == scaling) Stop(old);
		running.RemoveAll(t => !t || t.finished);

		iTween tween = target.AddComponent<iTween>();
		tween.scaling = scaling;
		tween.delay = Number(args["delay"], 0f);
		tween.time = Number(args["time"], 1f);
		if (scaling) tween.points = new Vector3[] { args["scale"] is Vector3 ? (Vector3)args["scale"] : target.transform.localScale };
		else if (args["path"] is Vector3[]) tween.points = (Vector3[])((Vector3[])args["path"]).Clone();
		else tween.points = new Vector3[] { args["position"] is Vector3 ? (Vector3)args["position"] : target.transform.position };
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject;
		running.Add(tween);
	}

	static float Number (object value, float fallback) { return value == null ? fallback : Convert.ToSingle(value); }

	static void Stop (iTween tween) {
		tween.finished = true;
		Destroy(tween);
	}

	void Update () {
		if (finished) return;
		if (points == null) { Stop(this); return; }	// a copy made by Instantiate carries no tween
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) {
			begun = true;
			start = scaling ? transform.localScale : transform.position;
		}
		float t = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		if (scaling) transform.localScale = Along(t);
		else transform.position = Along(t);
		if (t < 1f) return;

		finished = true;
		if (oncomplete != null) (oncompletetarget ? oncompletetarget : gameObject).SendMessage(oncomplete);
		Destroy(this);
	}

	/// <summary>The point a fraction t of the way along start, points[0], points[1], ...</summary>
	Vector3 Along (float t) {
		float total = 0f;
		Vector3 from = start;
		foreach (Vector3 p in points) { total += Vector3.Distance(from, p); from = p; }
		float left = t * total;
		from = start;
		foreach (Vector3 p in points) {
			float d = Vector3.Distance(from, p);
			if (d > 0f && left <= d) return Vector3.Lerp(from, p, left / d);
			left -= d;
			from = p;
		}
		return points[points.Length - 1];
	}
}
