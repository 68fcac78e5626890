// Stand-in for the StartApp ad SDK: no ad network; no ad ever takes the back press.
using UnityEngine;

namespace StartApp {

	public static class StartAppWrapper {
		public static void loadAd() {
			Debug.Log("StartApp: ad loaded");
		}

		/// <summary>
		/// False: no ad took the press, so the caller handles it.
		/// </summary>
		public static bool onBackPressed(string gameObjectName) {
			Debug.Log("StartApp: back pressed on " + gameObjectName);
			return false;
		}
	}
}
