/*
 * Debug actions for wiping saved progress, granting or zeroing gems, and opening the ad mediation
 * test suite.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Heyzap;

public class DebugButtons : MonoBehaviour {



	public void ResetProgress(){

		PlayerPrefs.DeleteAll ();
		ObscuredPrefs.DeleteAll ();


		// Starts at order 2, so the astronauts with orders 0 and 1 stay unlocked in memory after
		// the reset.
		for (int i = 2; i < AstronautsData.instance.GetAstronautsCount () ;i++) {
			AstronautsData.instance.GetAstronautByOrder(i).isUnlocked = false;
		}


		// Called with zero, so no gems are added after the reset.
		GameController.instance.AddGems (0);
	}

	public void AddGems(){
		GameController.instance.AddGems (49);


	}

	public void TestHeyzap(){
		HeyzapAds.ShowMediationTestSuite ();
	}

	public void ZeroGems(){
		Prefs.SetInt ("Gems", 0);

		GameController.instance.AddGems (0);
	}

}
