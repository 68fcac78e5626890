// Stand-in for the part of the Unity player that runs a scene, which no script calls: the frame
// loop (Awake, Start, physics, Update, coroutines, OnGUI, destroys, scene loads) and the host's side
// (building prefabs, stepping frames, giving clicks, keys and touches, reading what the game did).
// It renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine {

	public static class EngineHost {
		/// <summary>
		/// A Box or Button drawn in the last frame, with its rect on the screen.
		/// </summary>
		public sealed class Control {
			public string Kind, Text, Style;
			public Rect Rect;

			public override string ToString() {
				return Kind + " " + Rect + (Style == "" ? "" : " " + Style) + (Text == "" ? "" : " \"" + Text + "\"");
			}
		}

		public static float FrameStep = 0.02f;
		/// <summary>
		/// Debug lines are also written to the console while this is true.
		/// </summary>
		public static bool Echo = true;
		/// <summary>
		/// The build's scene list: a scene's index is its place here.
		/// </summary>
		public static List<string> Scenes = new List<string>();
		public static readonly List<string> Logged = new List<string>();
		public static readonly List<string> Played = new List<string>();
		public static readonly List<string> Opened = new List<string>();
		public static readonly List<string> Loaded = new List<string>();
		public static readonly List<Control> Drawn = new List<Control>();
		public static bool QuitCalled;
		/// <summary>
		/// Called with a scene's name once it is loaded, to build its objects as the scene file did.
		/// </summary>
		public static Action<string> SceneLoaded;

		internal static double time;
		static int frame;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
		internal static (float x, float y)? click;
		static int? loading;
		static int loadFrame;
		static Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();
		static readonly Dictionary<(Type, string), MethodInfo> hooks = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// Starts afresh: an empty scene named scene, time 0, timeScale 1, no prefs, full volume.
		/// </summary>
		public static void Reset(string scene = "") {
			objects.Clear();
			coroutines.Clear();
			destroys.Clear();
			contacts.Clear();
			loading = null;
			SceneLoaded = null;
			time = 0;
			frame = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			PlayerPrefs.ints.Clear();
			AudioListener.volume = 1;
			Application.loadedLevelName = scene;
			Scenes = new List<string>();
			SetScreen(1280, 800);
			foreach (var list in new[] { Logged, Played, Opened, Loaded }) {
				list.Clear();
			}
			Drawn.Clear();
			QuitCalled = false;
			ClearInput();
		}

		public static void SetScreen(int width, int height) {
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>
		/// A GameObject kept out of the scene: nothing finds it and none of its scripts run, but
		/// Instantiate copies it in.
		/// </summary>
		public static GameObject Prefab(string name) {
			var g = new GameObject(name);
			g.prefab = true;
			return g;
		}

		public static void Run(float seconds) {
			int frames = (int)Math.Ceiling(seconds / FrameStep - 1e-4);
			for (int i = 0; i < frames; i++) {
				Step();
			}
		}

		/// <summary>
		/// One frame with a click at a screen point (origin top left); the mouse button is held in it.
		/// </summary>
		public static void Click(float x, float y) {
			click = (x, y);
			Input.mouseHeld = true;
			Step();
		}

		public static void Key(KeyCode key, bool pressed) {
			if (pressed) {
				Input.down = key;
			} else {
				Input.up = key;
			}
			Step();
		}

		public static void Touch(TouchPhase phase) {
			Input.touchList = new[] { new Touch { phase = phase } };
			Step();
		}

		/// <summary>
		/// One frame, in Unity's order: Awake, Start, physics, Update, coroutines, OnGUI, destroys and
		/// the scene load.
		/// </summary>
		public static void Step() {
			frame++;
			Time.deltaTime = FrameStep * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.awoken && b.gameObject.activeInHierarchy) {
					b.awoken = true;
					Call(b, "Awake");
				}
			}
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.started && Runs(b)) {
					b.started = true;
					Call(b, "Start");
				}
			}
			PhysicsStep();
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.started && Runs(b)) {
					Call(b, "Update");
				}
			}
			foreach (Coroutine c in coroutines.ToArray()) {
				if (!c.done && frame > c.frame && time >= c.wakeAt - 1e-6) {
					Resume(c);
				}
			}
			coroutines.RemoveAll(c => c.done);
			Drawn.Clear();
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.started && Runs(b)) {
					GUI.matrix = Matrix4x4.identity;
					Call(b, "OnGUI");
				}
			}
			var due = destroys.Where(d => d.at <= time + 1e-6).ToList();
			destroys.RemoveAll(d => d.at <= time + 1e-6);
			foreach (var d in due) {
				if (d.obj) {
					d.obj.DestroyNow();
				}
			}
			if (loading != null && frame >= loadFrame) {
				foreach (GameObject g in objects.ToArray()) {
					if (!g.prefab && g.transform.parent == null) {
						g.DestroyNow();
					}
				}
				Application.loadedLevelName = Scenes[loading.Value];
				Loaded.Add(Scenes[loading.Value]);
				contacts.Clear();
				loading = null;
				SceneLoaded?.Invoke(Application.loadedLevelName);
			}
			ClearInput();
		}

		static void ClearInput() {
			click = null;
			Input.mouseHeld = false;
			Input.down = Input.up = KeyCode.None;
			Input.touchList = new Touch[0];
		}

		internal static IEnumerable<GameObject> Scene() {
			return objects.Where(g => g.activeInHierarchy);
		}

		static List<MonoBehaviour> Behaviours() {
			return Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Runs(MonoBehaviour b) {
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static IEnumerable<Collider> Colliders() {
			return Scene().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		internal static void Draw(string kind, Rect rect, string text, GUIStyle style) {
			Drawn.Add(new Control { Kind = kind, Rect = rect, Text = text ?? "", Style = style == null ? "" : style.name });
		}

		internal static void RequestLoad(int index, string scene, int frames = 0) {
			if (index < 0 || index >= Scenes.Count) {
				Debug.LogError("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			loading = index;
			loadFrame = frame + frames;
		}

		/// <summary>
		/// Calls a behaviour's method by name, private ones too, with the value where it takes one. An
		/// exception is logged and the frame goes on.
		/// </summary>
		internal static void Call(MonoBehaviour b, string name, object value = null) {
			var key = (b.GetType(), name);
			if (!hooks.TryGetValue(key, out MethodInfo m)) {
				for (Type t = b.GetType(); t != null && m == null; t = t.BaseType) {
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				}
				hooks[key] = m;
			}
			if (m == null) {
				return;
			}
			object[] args = null;
			if (m.GetParameters().Length == 1) {
				Type type = m.GetParameters()[0].ParameterType;
				args = new[] { value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type) };
			}
			try {
				m.Invoke(b, args);
			} catch (TargetInvocationException e) {
				LogException(e.InnerException);
			}
		}

		static void LogException(Exception e) {
			Debug.LogError(e.GetType().Name + ": " + e.Message);
		}

		internal static void Resume(Coroutine c) {
			try {
				if (!c.routine.MoveNext()) {
					c.done = true;
					return;
				}
			} catch (Exception e) {
				c.done = true;
				LogException(e);
				return;
			}
			c.frame = frame;
			c.wakeAt = time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
		}

		/// <summary>
		/// Stops the coroutines of the behaviours on g and its children.
		/// </summary>
		internal static void StopCoroutines(GameObject g) {
			foreach (Coroutine c in coroutines) {
				for (Transform t = c.owner.transform; t != null; t = t.parent) {
					if (ReferenceEquals(t, g.transform)) {
						c.done = true;
					}
				}
			}
		}

		static bool HasBody(Collider c) {
			for (Transform t = c.transform; t != null; t = t.parent) {
				if (t.gameObject.GetComponent<Rigidbody>() != null) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Moves bodies and agents, then sends trigger and collision hooks for the pairs whose bounds
		/// began or ended to overlap, where at least one collider belongs to a Rigidbody.
		/// </summary>
		static void PhysicsStep() {
			foreach (GameObject g in Scene().ToList()) {
				Rigidbody body = g.GetComponent<Rigidbody>();
				if (body != null) {
					g.transform.position = g.transform.position + body.velocity * Time.deltaTime;
				}
				NavMeshAgent agent = g.GetComponent<NavMeshAgent>();
				if (agent != null && agent.enabled) {
					agent.Move(Time.deltaTime);
				}
			}
			var colliders = Colliders().ToList();
			var now = new Dictionary<(Collider, Collider), bool>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (!(HasBody(a) || HasBody(b)) || !a.bounds.Intersects(b.bounds)) {
						continue;
					}
					if (contacts.TryGetValue((a, b), out bool trigger)) {
						now[(a, b)] = trigger;
						continue;
					}
					now[(a, b)] = trigger = a.isTrigger || b.isTrigger;
					if (trigger) {
						Send(a, "OnTriggerEnter", b);
						Send(b, "OnTriggerEnter", a);
					} else {
						Send(a, "OnCollisionEnter", new Collision { collider = b, gameObject = b.gameObject });
						Send(b, "OnCollisionEnter", new Collision { collider = a, gameObject = a.gameObject });
					}
				}
			}
			foreach (var pair in contacts) {
				(Collider a, Collider b) = pair.Key;
				if (pair.Value && !now.ContainsKey(pair.Key) && colliders.Contains(a) && colliders.Contains(b)) {
					Send(a, "OnTriggerExit", b);
					Send(b, "OnTriggerExit", a);
				}
			}
			contacts = now;
		}

		static void Send(Collider c, string hook, object other) {
			if (c.gameObject == null) {
				return;
			}
			foreach (MonoBehaviour b in c.gameObject.components.OfType<MonoBehaviour>().ToList()) {
				Call(b, hook, other);
			}
		}
	}
}
