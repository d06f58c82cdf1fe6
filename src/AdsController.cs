using UnityEngine;
using Heyzap;

public class AdsController : MonoBehaviour {

	public static AdsController instance;

	const int INTERSTITIAL_EVERY_X_GAMES = 3;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Shows an interstitial on every third game, by the saved "GamesPlayed" count.
	/// </summary>
	public void HandleInterstitials() {
		if (Prefs.GetInt("GamesPlayed") % INTERSTITIAL_EVERY_X_GAMES == 0) {
			Debug.Log("Showing interstitial after " + Prefs.GetInt("GamesPlayed") + " games");
			HZInterstitialAd.Show();
		}
	}
}
