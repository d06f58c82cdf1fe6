/*
 * Shows a cross-promotion ad that opens a store page, records the click in Prefs and as an
 * analytics event, then destroys itself; closing or disabling it also destroys it.
 */
using UnityEngine;

public class AdSheepFrenzy : MonoBehaviour {

	private string linkIOS = "https://itunes.apple.com/us/app/sheep-frenzy!/id968981113";
	private string linkGooglePlay = "https://play.google.com/store/apps/details?id=mobi.sheepfrenzy";


	public void ButtonAd(){
		Debug.Log("Clicked Sheep Frenzy Ad");


		Application.OpenURL(linkGooglePlay);
		Prefs.SetBool("DidClickSheepFrenzy", true);
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("SheepFrenzyClicked");



		// Closing last means the store page has opened and the click is recorded before the object
		// is destroyed.
		ButtonClose();
	}

	public void ButtonClose(){
		Destroy(gameObject);
	}

	void OnDisable(){
		Destroy(gameObject);
	}

}
