// Stand-in for the Heyzap ads SDK: no ad network here; calls are printed.
using UnityEngine;

namespace Heyzap {
	public static class HeyzapAds {
		public static void ShowMediationTestSuite() { Debug.Log("Heyzap: mediation test suite shown"); }
	}

	public static class HZInterstitialAd {
		public static void Show() { Debug.Log("Heyzap: interstitial shown"); }
	}
}
