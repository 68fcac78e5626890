// Stand-in for the Unity engine (UnityEngine.GameObject): components, activity, tags, Find and
// messages. Not the engine; only what the game's scripts call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		bool _activeSelf = true;

		/// <summary>
		/// A new GameObject is in the scene.
		/// </summary>
		public GameObject(string name) {
			this.name = name;
			Attach(new Transform());
			EngineHost.objects.Add(this);
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject {
			get { return (GameObject)Alive(this); }
		}

		public bool activeSelf {
			get { return _activeSelf; }
			internal set { _activeSelf = value; }
		}

		/// <summary>
		/// Active in the scene: not a prefab's, and it and all its parents active.
		/// </summary>
		public bool activeInHierarchy {
			get {
				if (destroyed || !_activeSelf) {
					return false;
				}
				Transform parent = transform.parent;
				return parent == null ? !prefab : parent.gameObject.activeInHierarchy;
			}
		}

		public bool active {
			get { return activeInHierarchy; }
		}

		/// <summary>
		/// Deactivating stops the coroutines of its behaviours and its children's.
		/// </summary>
		public void SetActive(bool value) {
			_activeSelf = value;
			if (!value) {
				EngineHost.StopCoroutines(this);
			}
		}

		internal void Attach(Component c) {
			c.owner = this;
			components.Add(c);
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			Attach(c);
			return c;
		}

		internal IEnumerable<GameObject> Children() {
			return transform.children.Select(t => t.gameObject);
		}

		public static GameObject Find(string name) {
			return EngineHost.Scene().FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return EngineHost.Scene().FirstOrDefault(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return EngineHost.Scene().Where(g => g.tag == tag).ToArray();
		}

		/// <summary>
		/// Calls the method of that name on each behaviour of this object, with the value, or with none
		/// where the method takes none.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour b) {
					EngineHost.Call(b, methodName, value);
				}
			}
		}

		public void SendMessageUpwards(string methodName, object value) {
			for (Transform t = transform; t != null; t = t.parent) {
				t.gameObject.SendMessage(methodName, value);
			}
		}

		internal override void DestroyNow() {
			foreach (GameObject child in Children().ToArray()) {
				child.DestroyNow();
			}
			EngineHost.StopCoroutines(this);
			Transform own = transform;
			if (own.parent != null) {
				own.parent.children.RemoveAll(t => ReferenceEquals(t, own));
			}
			EngineHost.objects.RemoveAll(g => ReferenceEquals(g, this));
			foreach (Component c in components) {
				c.destroyed = true;
			}
			destroyed = true;
		}
	}
}
