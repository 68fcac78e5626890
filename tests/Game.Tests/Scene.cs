using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in is static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part in the tests: a fresh scene, and objects built as the scene would build them.
/// </summary>
static class Scene {
	public static void Fresh(string scene = "Menu") {
		EngineHost.Reset(scene);
		EngineHost.Echo = false;
		EngineHost.Scenes = new List<string> { "Menu", "L01", "L02", "L03", "L04", "L05", "L06", "L07", "L08", "L09", "L10", "MainMenu" };
	}

	public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, bool active = true) {
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	public static T Add<T>(this GameObject g) where T : Component, new() {
		return g.AddComponent<T>();
	}

	/// <summary>
	/// A screen object: the behaviour with the AudioSource and AudioListener its code calls.
	/// </summary>
	public static T Screen<T>(string name, bool active = true) where T : MonoBehaviour, new() {
		GameObject g = Obj(name, active: active);
		g.Add<AudioSource>();
		g.Add<AudioListener>();
		return g.Add<T>();
	}

	/// <summary>
	/// Clicks the middle of a rect laid out on the 1280x800 screen.
	/// </summary>
	public static void Click(Rect r) {
		EngineHost.Click(r.x + r.width / 2, r.y + r.height / 2);
	}
}
