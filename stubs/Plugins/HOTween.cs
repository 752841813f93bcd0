// Stand-in for the HOTween tweening plugin (not its code): To moves a property of an object to a
// value over time (linearly), run in the frame loop by a component on a hidden object.
using System.Collections.Generic;
using System.Reflection;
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
		/// Takes the named property (or field) of target from its present value to endValue over
		/// duration seconds; a new tween of the same property of the same target replaces the old.
		/// </summary>
		public static void To (object target, float duration, string property, object endValue) {
			HOTweenRunner.Tween tween = new HOTweenRunner.Tween();
			tween.target = target;
			tween.property = target.GetType().GetProperty(property);
			tween.fieldInfo = tween.property == null ? target.GetType().GetField(property) : null;
			if (tween.property == null && tween.fieldInfo == null) {
				Debug.LogError("HOTween: " + target.GetType().Name + " has no " + property);
				return;
			}
			tween.from = tween.Get();
			tween.to = endValue;
			tween.duration = duration;
			if (!runner) runner = new GameObject("HOTween").AddComponent<HOTweenRunner>();
			runner.tweens.RemoveAll(t => t.target == target && t.Name == property);
			runner.tweens.Add(tween);
		}
	}

	class HOTweenRunner : MonoBehaviour {
		internal class Tween {
			internal object target, from, to;
			internal PropertyInfo property;
			internal FieldInfo fieldInfo;
			internal float duration, elapsed;

			internal string Name { get { return property != null ? property.Name : fieldInfo.Name; } }
			internal object Get () { return property != null ? property.GetValue(target) : fieldInfo.GetValue(target); }
			internal void Set (object value) { if (property != null) property.SetValue(target, value); else fieldInfo.SetValue(target, value); }

			/// <summary>Moves on by dt; true when it has arrived.</summary>
			internal bool Advance (float dt) {
				elapsed += dt;
				float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
				if (from is Vector3 && to is Vector3) Set(Vector3.Lerp((Vector3)from, (Vector3)to, t));
				else if (from is float && to is float) Set(Mathf.Lerp((float)from, (float)to, t));
				else if (t >= 1f) Set(to);
				return t >= 1f;
			}
		}

		internal readonly List<Tween> tweens = new List<Tween>();

		void Update () {
			foreach (Tween t in tweens.ToArray()) {
				bool gone = t.target is Object && !(Object)t.target;
				if (gone || t.Advance(Time.deltaTime)) tweens.Remove(t);
			}
		}
	}
}
