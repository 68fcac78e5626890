// Stand-in for the Unity engine's sound, animation, cameras and lights. Not the engine; only what the
// game's scripts call. Clips are blank placeholders (the game's art is not in the sources); what is
// played is recorded for EngineHost to read.
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip) {
			if (enabled && gameObject.activeInHierarchy) {
				EngineHost.Played.Add(clip == null ? "(no clip)" : clip.name);
			}
		}

		public void Play() {
			PlayOneShot(clip);
		}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
	}

	public enum WrapMode { Once = 1, Loop = 2 }

	public class AnimationState {
		public float speed = 1;
	}

	public class Animation : Behaviour {
		public WrapMode wrapMode;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>
		/// The clip now playing, or null once stopped.
		/// </summary>
		public string Playing { get; private set; }

		public bool Play(string animation) {
			Playing = animation;
			return true;
		}

		public void Stop() {
			Playing = null;
		}

		public AnimationState this[string name] {
			get {
				if (!states.TryGetValue(name, out AnimationState s)) {
					states[name] = s = new AnimationState();
				}
				return s;
			}
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public bool GetBool(string name) {
			return bools.TryGetValue(name, out bool value) && value;
		}

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000;

		public float aspect {
			get { return (float)Screen.width / Screen.height; }
		}
	}

	public class Light : Behaviour {
		public Color color;
	}
}
