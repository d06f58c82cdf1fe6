/*
 * Reports the current score to the highscore leaderboard through Unity's Social API and logs
 * whether the report succeeded.
 */
using UnityEngine;

public class SocialController : MonoBehaviour {

	public static SocialController instance;

	const string LEADERBOARD_ID = "highscore";

	void Awake() {
		instance = this;
	}

	public void ReportScoreToLeaderboard() {
		Social.ReportScore(GameController.instance.GetCurrentScore(), LEADERBOARD_ID, success => {
			Debug.Log("Score reported to leaderboard: " + success);
		});
	}
}
