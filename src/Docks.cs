/*
 * Slides the two dock children in from x ±8 to ±4 and back out with one-second tweens, and scores
 * each live astronaut that touches this object's colliders: score and gems go to GameController
 * and GameplayManager, a pop-up shows on the side it was moving toward, the gem sound plays, and
 * the astronaut is destroyed two seconds later.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Child 0 is the left dock and child 1 the right. This object's triggers score arriving astronauts.
/// </summary>
public class Docks : MonoBehaviour {

	public void IntroAnimation() {
		transform.GetChild(0).localPosition = new Vector3(-8,0,0);
		transform.GetChild(0).DOLocalMove(new Vector3(-4,0,0),1);
		transform.GetChild(1).localPosition = new Vector3(8,0,0);
		transform.GetChild(1).DOLocalMove(new Vector3(4,0,0),1);
	}

	public void OutroAnimation() {
		transform.GetChild(0).DOLocalMove(new Vector3(-8,0,0),1);
		transform.GetChild(1).DOLocalMove(new Vector3(8,0,0),1);
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag != "Astronaut")
			return;

		Astronaut astronaut = other.GetComponent<Astronaut>();
		// Killed astronauts pass without any score.
		if (astronaut.killed)
			return;

		astronaut.Scored();
		GameController.instance.AddScore(astronaut.scoreValue);
		GameController.instance.AddGems(astronaut.gemValue);
		GameplayManager.instance.GemsInGameplay += astronaut.gemValue;

		if (astronaut.IsMovingRight())
			GameplayManager.instance.pointsRight.ShowGemPoints(astronaut.gemValue);
		else
			GameplayManager.instance.pointsLeft.ShowGemPoints(astronaut.gemValue);
		AudioController.instance.PlayClip(GameplayManager.instance.GemsSound);

		astronaut.DestroyVIP();
		astronaut.Invoke("DestroyScored", 2f);
	}
}
