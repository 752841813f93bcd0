// Stand-in for the Simple Waypoint System plugin (not its code): a path of waypoints, and a mover
// that takes its object round them in a loop at a fixed speed.
using UnityEngine;

namespace SWS {
	public class PathManager : MonoBehaviour {
		public Transform[] waypoints;
	}

	public class minimalMove : MonoBehaviour {
		public PathManager pathContainer;
		/// <summary>World units per second.</summary>
		public float speed = 5f;

		bool moving, hasHome;
		int next;
		Vector3 home;

		/// <summary>Heads for the first waypoint, then the next, round and round.</summary>
		public void StartMove () {
			if (!hasHome) {
				home = transform.position;
				hasHome = true;
			}
			next = 0;
			moving = pathContainer && pathContainer.waypoints != null && pathContainer.waypoints.Length > 0;
		}

		/// <summary>Stops, and puts the object back where it was when it first started moving.</summary>
		public void ResetMove () {
			moving = false;
			next = 0;
			if (hasHome) transform.position = home;
		}

		void Update () {
			if (!moving || !pathContainer) return;
			Transform[] points = pathContainer.waypoints;
			float step = speed * Time.deltaTime;
			for (int reached = 0; step > 0f && reached <= points.Length; reached++) {
				Vector3 to = points[next % points.Length].position;
				float d = Vector3.Distance(transform.position, to);
				if (d > step) {
					transform.position += (to - transform.position) * (step / d);
					return;
				}
				transform.position = to;
				step -= d;
				next = (next + 1) % points.Length;
			}
		}
	}
}
