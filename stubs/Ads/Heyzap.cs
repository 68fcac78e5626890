// Stand-in for the Heyzap ad SDK: no ad network, no ad is ever available and Show shows nothing.
// Each call is logged, so a run shows what the game asked for.
using UnityEngine;

namespace Heyzap {

	public static class HeyzapAds {
		public static void Start(string publisherId, int flags) {
			Debug.Log("Heyzap: Start " + publisherId);
		}
	}

	public static class HZIncentivizedAd {
		public static void Fetch() { Debug.Log("Heyzap: incentivized ad fetched"); }
		public static bool IsAvailable() { return false; }
		public static void Show() { Debug.Log("Heyzap: incentivized ad shown"); }
	}

	public static class HZVideoAd {
		public static void Fetch() { Debug.Log("Heyzap: video ad fetched"); }
		public static bool IsAvailable() { return false; }
		public static void Show() { Debug.Log("Heyzap: video ad shown"); }
	}

	public static class HZInterstitialAd {
		public static void Show() { Debug.Log("Heyzap: interstitial ad shown"); }
	}
}
