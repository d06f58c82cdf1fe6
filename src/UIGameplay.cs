/*
 * Shows the score as text and sums VIP progress, filling the bar by that sum's share of MaxVIPBar.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The score text and the VIP bar, filled to progress / MaxVIPBar.
/// </summary>
public class UIGameplay : MonoBehaviour {

	public Text scoreText;
	public Image VIPBar;
	public float MaxVIPBar = 1;

	float vipProgress;

	public void UpdateScoreboard(int score) {
		scoreText.text = score.ToString();
	}

	public void ResetNewGame() {
		UpdateScoreboard(0);
	}

	public void ResetVIP() {
		vipProgress = 0;
		VIPBar.fillAmount = 0;
	}

	public void AddVIPprogress(float progress) {
		vipProgress += progress;
		// With MaxVIPBar 2, adding 0.5 then 1 fills 0.25 then 0.75.
		VIPBar.fillAmount = vipProgress / MaxVIPBar;
	}

	public float GetMaxVIPBar() {
		return MaxVIPBar;
	}

	/// <summary>
	/// The bar's fill changes only at the next addition.
	/// </summary>
	public void SetMaxVIPBar(float max) {
		MaxVIPBar = max;
	}
}
