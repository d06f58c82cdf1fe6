/*
 * Ends the run when an astronaut falls into a kill zone. Every astronaut that enters is killed,
 * but game over only triggers outside the tutorial and once per run, since the GameOver flag stops
 * later falls from repeating it. The lost astronaut's type and variant are saved to Prefs and the
 * game stops. ShowGameOver then runs 1.2 seconds later to hand off to the game controller and
 * reset gameplay.
 */
using UnityEngine;

public class KillZoneColider : MonoBehaviour {
	private Astronaut killedAstronaut;

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Astronaut") {
			killedAstronaut = other.GetComponent<Astronaut>();
			killedAstronaut.Kill();

			
			if (TutorialManager.instance.ActivatedTutorial)
				return;

			//stop player even if astros still move on scene
			if (GameplayManager.instance.GameOver)
				return;

			SetLostAstronautID(other.GetComponent<Astronaut>());
			AstronautsManager.instance.ResetAstronautManager();
			GameplayManager.instance.GameOver = true;
			GameController.instance.isGameStarted = false;
			Invoke("ShowGameOver", 1.2f);
			
		}
	}

	void SetLostAstronautID(Astronaut astro) {
		if (astro == null) {
			Debug.LogWarning("ASTRONAUT COMPONENT NOT FOUND! FIX THIS!");
			return;
		}

		AstronautData AD = AstronautsData.instance.GetAstronautByName(astro.AstronautType);

		if(AD != null){
			Debug.Log("SETTING ASTRONAUT ID " + AD.name);

			Prefs.SetString("AstronautLostID", AD.name);
			// The variant defaults to 0 and is overwritten only for "regulars", whose look comes
			// from RandomController. Values outside 0 to 3 fall back to 0.
			Prefs.SetInt("AstronautLostIDRandom", 0);
			if(AD.name == "regulars"){
				int random = astro.GetComponent<RandomController>().GetRandomType();
				switch (random) {
					case 0:
						Prefs.SetInt("AstronautLostIDRandom", 0);
						break;
					case 1:
						Prefs.SetInt("AstronautLostIDRandom", 1);
						break;	
					case 2:
						Prefs.SetInt("AstronautLostIDRandom", 2);
						break;		
					case 3:
						Prefs.SetInt("AstronautLostIDRandom", 3);
						break;	
					default:
						Prefs.SetInt("AstronautLostIDRandom", 0);
						Debug.LogWarning("ASTRONAUT RANDOM TYPE NOT FOUND! SETTING DEFAULT");
						break;
				}
			}
		}else {
			Debug.LogWarning("ASTRONAUT NAME IS WRONG! FIX THIS!");
		}
	}

	void ShowGameOver() {
		GameplayManager.instance.GameplayStarted = false;
		// GameOver runs before Reset, which snapshots the run for a revive.
		GameController.instance.GameOver();
		GameplayManager.instance.Reset();
	}
}
