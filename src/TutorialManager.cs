using UnityEngine;

/// <summary>
/// First-game tutorial: one astronaut, then a left and a right press. Spawning waits until it ends.
/// </summary>
public class TutorialManager : MonoBehaviour {

	public static TutorialManager instance;

	public bool ActivatedTutorial = false;
	public bool WaitForLeftButton = false;
	public bool WaitForRightButton = false;

	void Awake() {
		instance = this;
	}

	public void StartTutorial() {
		if (Prefs.GetBool("TutorialDone"))
			return;

		Debug.Log("Tutorial: press left");
		ActivatedTutorial = true;
		WaitForLeftButton = true;
		WaitForRightButton = false;
		AstronautSpawner.instance.Spawn("regulars", 0).TutorialAstronaut = true;
	}

	public void NextTutorialStep() {
		if (WaitForLeftButton) {
			Debug.Log("Tutorial: press right");
			WaitForLeftButton = false;
			WaitForRightButton = true;
		} else if (WaitForRightButton) {
			Debug.Log("Tutorial done");
			WaitForRightButton = false;
			ActivatedTutorial = false;
			Prefs.SetBool("TutorialDone", true);
		}
	}

	/// <summary>
	/// Called when a tutorial astronaut is destroyed; spawns it again while the tutorial runs.
	/// </summary>
	public void TryAgainTutorial(string type, int pathWay) {
		if (!ActivatedTutorial)
			return;

		Debug.Log("Tutorial: try again");
		AstronautSpawner.instance.Spawn(type, pathWay).TutorialAstronaut = true;
	}
}
