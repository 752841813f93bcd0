// Stand-in for the vp_Timer scheduler of the UFPS plugin (not its code): In runs a method after a
// delay in the frame loop, from a component on a hidden object; a handle cancels or replaces its
// event. The events go with that object when a level load destroys it.
using System.Collections.Generic;
using UnityEngine;

public class vp_Timer : MonoBehaviour {
	public delegate void Callback();

	public class Handle {
		internal Event scheduled;

		public void Cancel () {
			if (scheduled != null) scheduled.done = true;
			scheduled = null;
		}
	}

	internal class Event {
		internal float due;
		internal Callback callback;
		internal bool done;
	}

	static vp_Timer runner;
	readonly List<Event> events = new List<Event>();

	/// <summary>Runs callback delay seconds from now; with a handle, its earlier event is cancelled.</summary>
	public static void In (float delay, Callback callback, Handle handle = null) {
		if (!runner) runner = new GameObject("vp_Timer").AddComponent<vp_Timer>();
		Event e = new Event();
		e.due = Time.time + delay;
		e.callback = callback;
		if (handle != null) {
			handle.Cancel();
			handle.scheduled = e;
		}
		runner.events.Add(e);
	}

	void Update () {
		foreach (Event e in events.ToArray())
			if (!e.done && Time.time >= e.due - 1e-4f) {
				e.done = true;
				e.callback();
			}
		events.RemoveAll(e => e.done);
	}
}
