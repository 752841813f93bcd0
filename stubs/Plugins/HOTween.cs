// Stand-in for the HOTween tweening plugin (not its code): To moves a transform's position to a
// value over time (linearly), run in the frame loop by a component on a hidden object.
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween.Core {
}

namespace Holoville.HOTween {
	public static class HOTween {
		static HOTweenRunner runner;

		/// <summary>Nothing to set up: the runner is made when the first tween needs it.</summary>
		public static void Init (bool permanentInstance, bool renameInstance, bool allowOverwriteManager) {
		}

		/// <summary>
		/// Takes the "position" of a transform from where it is to endValue over duration seconds; a new
		/// tween of the same transform replaces the old.
		/// </summary>
		public static void To (object target, float duration, string property, object endValue) {
			HOTweenRunner.Tween tween = new HOTweenRunner.Tween();
			tween.target = (Transform)target;
			tween.from = tween.target.position;
			tween.to = (Vector3)endValue;
			tween.duration = duration;
			if (!runner) runner = new GameObject("HOTween").AddComponent<HOTweenRunner>();
			runner.tweens.RemoveAll(t => t.target == tween.target);
			runner.tweens.Add(tween);
		}
	}

	class HOTweenRunner : MonoBehaviour {
		internal class Tween {
			internal Transform target;
			internal Vector3 from, to;
			internal float duration, elapsed;
		}

		internal readonly List<Tween> tweens = new List<Tween>();

		void Update () {
			foreach (Tween t in tweens.ToArray()) {
				t.elapsed += Time.deltaTime;
				float f = t.duration > 0f ? Mathf.Clamp01(t.elapsed / t.duration) : 1f;
				if (t.target) t.target.position = Vector3.Lerp(t.from, t.to, f);
				if (!t.target || f >= 1f) tweens.Remove(t);
			}
		}
	}
}
