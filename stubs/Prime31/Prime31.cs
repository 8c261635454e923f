// Stand-in for the Prime31 AdMob and Play Game Services plug-ins, not the services: no network; the
// calls print what they would do, and a requested interstitial becomes ready until it is shown.
using UnityEngine;

namespace Prime31 {
	public enum AdMobBanner { SmartBannerPortrait }

	public enum AdMobLocation { BottomCenter }

	public static class AdMob {
		internal static bool sInterstitialReady;

		public static void createBanner(string androidUnitId, string iosUnitId, AdMobBanner type, AdMobLocation location) {
			Debug.Log("AdMob banner " + type + " at " + location);
		}

		public static void destroyBanner() { Debug.Log("AdMob banner removed"); }

		public static void requestInterstital(string androidUnitId, string iosUnitId) {
			Debug.Log("AdMob interstitial requested");
			sInterstitialReady = true;
		}

		public static bool isInterstitalReady() { return sInterstitialReady; }

		public static void displayInterstital() {
			Debug.Log("AdMob interstitial shown");
			sInterstitialReady = false;
		}
	}

	public static class PlayGameServices {
		public static void authenticate() { Debug.Log("PlayGameServices sign-in"); }
	}
}
