// The engine stand-in's own host hooks (not Unity's API): level builders by name, the frame loop,
// input for one frame, and the message rules: Awake when an object is first active in the
// hierarchy (for a level, after the whole level is built), Start once before the first Update,
// Update every frame for enabled behaviours on active objects; a message is found by name at any
// visibility, the most derived declaration only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Drives the scripts from outside the engine. Level builders are registered by name, and
	/// LoadLevel destroys the root objects not kept on load and then builds the named level. Step
	/// advances one frame in this order: it moves non-kinematic bodies, sends contacts, calls Start
	/// and then Update, runs coroutines, carries out queued destroys and loads any requested level.
	/// Messages are found by reflection and cached per type and name. Exceptions go to errors, and
	/// the loop goes on.
	/// </summary>
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		static readonly HashSet<KeyValuePair<Collider, Collider>> contacts = new HashSet<KeyValuePair<Collider, Collider>>();
		static int building;

		internal static string pendingLevel;
		internal static bool quitRequested;

		public static SystemLanguage language = SystemLanguage.English;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		/// <summary>Null: this machine's processor.</summary>
		public static string processorType;
		public static iPhoneGeneration deviceGeneration = iPhoneGeneration.Unknown;
		/// <summary>The file PlayerPrefs keeps its values in.</summary>
		public static string prefsFile;
		/// <summary>Where the game's log and the stand-ins' messages go.</summary>
		public static Action<string> output = Console.WriteLine;
		public static bool echoLog = true;
		/// <summary>Exceptions the scripts threw; the frame loop goes on, as Unity's does.</summary>
		public static readonly List<string> errors = new List<string>();

		public static bool QuitRequested { get { return quitRequested; } }

		public static void RegisterLevel(string name, Action build) { levels.Add(new KeyValuePair<string, Action>(name, build)); }
		public static bool HasLevel(string name) { return levels.Any(l => l.Key == name); }
		internal static string LevelName(int index) { return levels[index].Key; }

		public static void Say(string message) { output(message); }
		internal static void Log(string message) { if (echoLog) output("log: " + message); }

		/// <summary>Forgets every object and input, and starts the clock and the random numbers again.</summary>
		public static void Reset(string prefs)
		{
			foreach (GameObject go in objects) {
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			toDestroy.Clear();
			coroutines.Clear();
			contacts.Clear();
			errors.Clear();
			pendingLevel = null;
			quitRequested = false;
			prefsFile = prefs;
			PlayerPrefs.Forget();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Input.keysDown.Clear();
			Input.mouseDown = Input.mouseHeld = Input.mouseUp = false;
			Input.acceleration = Vector3.zero;
			Seed(1);
			language = SystemLanguage.English;
			platform = RuntimePlatform.LinuxPlayer;
			processorType = null;
			deviceGeneration = iPhoneGeneration.Unknown;
			RenderSettings.fog = true;
			Screen.width = 1080;
			Screen.height = 1920;
			Application.loadedLevelName = null;
		}

		public static void Seed(int seed) { Random.rng = new System.Random(seed); }

		public static GameObject[] Live() { return objects.Where(o => !o.destroyed).ToArray(); }

		// ---- input for the next frame ----
		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }
		public static void MouseDown(Vector2 position) { Input.mousePosition = position; Input.mouseDown = Input.mouseHeld = true; }
		public static void MouseMove(Vector2 position) { Input.mousePosition = position; }
		public static void MouseUp(Vector2 position) { Input.mousePosition = position; Input.mouseHeld = false; Input.mouseUp = true; }
		public static void SetAcceleration(Vector3 acceleration) { Input.acceleration = acceleration; }

		/// <summary>A physics outcome: other hits target.</summary>
		public static void Collide(GameObject target, GameObject other, Vector3 relativeVelocity)
		{
			Collision collision = new Collision();
			collision.gameObject = other;
			collision.relativeVelocity = relativeVelocity;
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour) Invoke((MonoBehaviour)c, "OnCollisionEnter", collision, false);
		}

		// ---- levels and frames ----
		public static void LoadLevel(string name)
		{
			int index = levels.FindIndex(l => l.Key == name);
			if (index < 0) {
				Say("Level " + name + " has no builder in this host; it stays on " + Application.loadedLevelName);
				return;
			}
			foreach (GameObject go in Live())
				if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			toDestroy.Clear();
			coroutines.RemoveAll(c => !c.owner);
			Application.loadedLevelName = name;
			Application.loadedLevel = index;
			int first = objects.Count;
			building++;
			try { levels[index].Value(); } finally { building--; }
			foreach (GameObject go in objects.Skip(first).Where(o => o.transform.parent == null).ToArray()) AwakeTree(go);
		}

		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			GameObject[] live = Live();
			List<Rigidbody> moving = new List<Rigidbody>();
			foreach (GameObject go in live) {
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body && !body.isKinematic && go.activeInHierarchy) {
					go.transform.position += body.velocity * deltaTime;
					moving.Add(body);
				}
			}
			Touch(live, moving);
			MonoBehaviour[] all = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour mb in all)
				if (mb && mb.awoken && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy) {
					mb.started = true;
					Invoke(mb, "Start", null, false);
				}
			foreach (MonoBehaviour mb in all)
				if (mb && mb.started && mb.enabled && mb.gameObject.activeInHierarchy) Invoke(mb, "Update", null, false);
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (Time.time >= c.resumeAt && !Advance(c)) coroutines.Remove(c);
			while (toDestroy.Count > 0) {
				Object[] now = toDestroy.ToArray();
				toDestroy.Clear();
				foreach (Object o in now) DestroyNow(o);
			}
			Input.keysDown.Clear();
			Input.mouseDown = Input.mouseUp = false;
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		/// <summary>
		/// Contacts that begin this frame, between colliders of which one has a moving body, send
		/// OnCollisionEnter to both, as resting on the lane or a ball reaching a pin would.
		/// </summary>
		static void Touch(GameObject[] live, List<Rigidbody> moving)
		{
			if (moving.Count == 0 && contacts.Count == 0) return;
			// Unlike Unity, contacts are tested on the axis-aligned bounds of one Collider per
			// object (the one GetComponent finds), not on collider shapes. A pair only touches
			// when at least one side has a moving, non-kinematic body on an active object.
			Collider[] colliders = live.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c && c.enabled).ToArray();
			Dictionary<Collider, Bounds> bounds = colliders.ToDictionary(c => c, c => c.bounds);
			contacts.RemoveWhere(p => !bounds.ContainsKey(p.Key) || !bounds.ContainsKey(p.Value) || !bounds[p.Key].Intersects(bounds[p.Value]));
			for (int m = 0; m < moving.Count; m++) {
				Collider a = moving[m].GetComponent<Collider>();
				if (a == null || !bounds.ContainsKey(a)) continue;
				foreach (Collider b in colliders) {
					Rigidbody other = b.rigidbody;
					if (b == a || !bounds[a].Intersects(bounds[b]) || moving.IndexOf(other) >= 0 && moving.IndexOf(other) < m) continue;
					if (contacts.Contains(new KeyValuePair<Collider, Collider>(b, a)) || !contacts.Add(new KeyValuePair<Collider, Collider>(a, b))) continue;
					Vector3 relative = moving[m].velocity - (other ? other.velocity : Vector3.zero);
					Collide(a.gameObject, b.gameObject, relative);
					Collide(b.gameObject, a.gameObject, -relative);
				}
			}
		}

		/// <summary>Frames of 1/30 s for the given time, or until the game quits.</summary>
		public static void Run(float seconds)
		{
			for (float t = 0f; t < seconds - 1e-4f && !quitRequested; t += 1f / 30f) Step(1f / 30f);
		}

		// ---- lifetime ----
		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (building > 0 || mb == null || !c.gameObject.activeInHierarchy) return;
			mb.awoken = true;
			Invoke(mb, "Awake", null, false);
			if (mb.enabled && mb) Invoke(mb, "OnEnable", null, false);
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (building > 0) return;
			if (nowActive) AwakeTree(go);
			else DisableTree(go);
		}

		static void AwakeTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || !mb || !go.activeInHierarchy) continue;
				if (!mb.awoken) {
					mb.awoken = true;
					Invoke(mb, "Awake", null, false);
				}
				if (mb && mb.enabled && go.activeInHierarchy) Invoke(mb, "OnEnable", null, false);
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeInHierarchy) AwakeTree(child.gameObject);
		}

		static void DisableTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb && mb.awoken && mb.enabled) Invoke(mb, "OnDisable", null, false);
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) DisableTree(child.gameObject);
		}

		static void DestroyNow(Object o)
		{
			if (!o) return;
			GameObject go = o as GameObject;
			if (go != null) {
				if (go.activeInHierarchy) DisableTree(go);
				Kill(go);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				return;
			}
			Component comp = (Component)o;
			MonoBehaviour mb = comp as MonoBehaviour;
			if (mb != null && mb.awoken && mb.enabled && comp.gameObject.activeInHierarchy) Invoke(mb, "OnDisable", null, false);
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
		}

		static void Kill(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			foreach (Component c in go.components) {
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Invoke((MonoBehaviour)c, "OnDestroy", null, false);
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		// ---- Instantiate: a copy with children and components; the clone has no parent ----
		internal static Object Clone(Object original)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy;
			building++;
			try { copy = CloneTree(source, null, map); } finally { building--; }
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values)
				if (o is MonoBehaviour) CopyFields(o, o, map);
			if (building == 0 && copy.activeInHierarchy) AwakeTree(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			go.activeFlag = source.activeFlag;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null) go.transform.SetParent(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform || !c) continue;
				Component copy;
				if (c is MonoBehaviour) {
					copy = (Component)Activator.CreateInstance(c.GetType(), true);
					((Behaviour)copy).enabled = ((Behaviour)c).enabled;
					CopyFields(c, copy, null);
				} else {
					copy = c.CloneComponent();
				}
				copy.go = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children.ToArray())
				if (child) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>
		/// Copies the fields Unity would serialize (public, or marked SerializeField) from one
		/// behaviour to another, arrays as new arrays; with a map, points references inside the
		/// copied hierarchy at their copies instead.
		/// </summary>
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = to.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!(f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly) && !f.IsDefined(typeof(SerializeField), false)) continue;
					object value = f.GetValue(from);
					Object mapped;
					if (map == null) {
						// Unlike Unity's Instantiate, only arrays get a fresh copy here. A
						// serialized List or other plain reference stays shared by the original
						// and the clone, and references held in a List are not pointed at the
						// copies.
						if (value is Array) value = ((Array)value).Clone();
					} else if (value is Object && map.TryGetValue((Object)value, out mapped)) {
						value = mapped;
					} else if (value is Object[]) {
						Object[] items = (Object[])value;
						for (int i = 0; i < items.Length; i++)
							if (!ReferenceEquals(items[i], null) && map.TryGetValue(items[i], out mapped)) items[i] = mapped;
					}
					f.SetValue(to, value);
				}
		}

		// ---- messages ----
		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (methods.TryGetValue(key, out found)) return found;
			found = new MethodInfo[0];
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
				if (found.Length > 0) break;
			}
			methods[key] = found;
			return found;
		}

		/// <summary>Calls the named method if the behaviour has it; an exception is logged, as Unity does.</summary>
		internal static bool Invoke(MonoBehaviour mb, string name, object value, bool anyArgument)
		{
			MethodInfo[] candidates = Methods(mb.GetType(), name);
			MethodInfo m = candidates.FirstOrDefault(c => c.GetParameters().Length == 1 && value != null && c.GetParameters()[0].ParameterType.IsInstanceOfType(value))
				?? candidates.FirstOrDefault(c => c.GetParameters().Length == 0)
				?? (anyArgument || value != null ? candidates.FirstOrDefault() : null);
			if (m == null) return false;
			try {
				object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { value } : null);
				if (result is IEnumerator) StartCoroutine(mb, (IEnumerator)result);
			} catch (TargetInvocationException e) {
				string text = "Exception in " + mb.GetType().Name + "." + name + ": " + e.InnerException;
				errors.Add(text);
				output(text);
			}
			return true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			if (Advance(c)) coroutines.Add(c);
			return c;
		}

		/// <summary>Runs the routine to its next yield; false when it has ended.</summary>
		static bool Advance(Coroutine c)
		{
			try {
				if (!c.routine.MoveNext()) return false;
			} catch (Exception e) {
				errors.Add("Exception in coroutine of " + c.owner.GetType().Name + ": " + e);
				output(errors[errors.Count - 1]);
				return false;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = Time.time + (wait != null ? wait.seconds - 1e-4f : 1e-4f);
			return true;
		}
	}
}
