// Stand-in for the Chartboost ad SDK: no ad network; caching only logs the call.
using UnityEngine;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
		readonly string name;

		CBLocation(string name) {
			this.name = name;
		}

		public override string ToString() {
			return name;
		}
	}

	public static class Chartboost {
		public static void cacheInterstitial(CBLocation location) {
			Debug.Log("Chartboost: interstitial cached for " + location);
		}

		public static void cacheRewardedVideo(CBLocation location) {
			Debug.Log("Chartboost: rewarded video cached for " + location);
		}
	}
}
