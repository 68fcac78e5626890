// Stand-in for the Unity engine (UnityEngine.Component, Behaviour, MonoBehaviour, coroutines). Not
// the engine; only what the game's scripts call. EngineHost runs the hooks and coroutines.
using System.Collections;

namespace UnityEngine {

	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject {
			get { return owner; }
		}

		public Transform transform {
			get { return owner.transform; }
		}

		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag {
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public T GetComponent<T>() {
			return owner.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value) {
			owner.SendMessage(methodName, value);
		}

		public void SendMessageUpwards(string methodName, object value) {
			owner.SendMessageUpwards(methodName, value);
		}

		internal override void DestroyNow() {
			owner.components.RemoveAll(c => ReferenceEquals(c, this));
			(this as MonoBehaviour)?.StopAllCoroutines();
			destroyed = true;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		/// <summary>
		/// Runs the routine at once up to its first yield; EngineHost resumes it.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			var c = new Coroutine { owner = this, routine = routine };
			EngineHost.Resume(c);
			if (!c.done) {
				EngineHost.coroutines.Add(c);
			}
			return c;
		}

		public void StopAllCoroutines() {
			foreach (Coroutine c in EngineHost.coroutines) {
				if (ReferenceEquals(c.owner, this)) {
					c.done = true;
				}
			}
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wakeAt;
		internal int frame;
		internal bool done;
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
