/*
 * Persistent singleton that runs the round lifecycle: ResetGame shows the main menu and zeroes the
 * score, StartGame waits 1 s and then starts gameplay, platforms and docks, and GameOver either
 * offers one revive or ends the round. The score lives in an ObscuredInt, while gems and
 * statistics go through Prefs, and gem changes are announced through OnGemAmountChanged. While
 * gameplay runs unpaused, Update turns arrow keys and touches into platform moves.
 */
using DG.Tweening;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameController: MonoBehaviour {

	public static GameController instance;

	public static GemAmountChanged OnGemAmountChanged;
	public delegate void GemAmountChanged(int currentAmount);

	/// <summary>
	/// CheckForRate shows the rate prompt once HighScoreTimesBeaten reaches 3, then resets that
	/// counter to 0.
	/// </summary>
	const int RATE_EVERY_X_HIGHSCORES = 3;

	public Docks docks;
	public Platforms platforms;
	public UIGameplay uiGameplay;

	ObscuredInt score;

	//Config
	public bool isGameStarted = false;
	bool highScoreBeaten = false;
	/// <summary>
	/// ResetGame sets it, and the first GameOver clears it, allowing one revive per round.
	/// </summary>
	bool canRevive = false;

	//Pausing
	bool isGamePaused = false;

	void Awake() {
		// A second copy created by a later scene load destroys itself so only the first instance
		// remains.
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad (this.gameObject);
		} 
		else 
		{
			Destroy (this.gameObject);
		}
	}

	void Start()
	{
		ResetGame ();
	}

	// -- Reset & Start --
	public void ResetGame()
	{
		UIController.instance.ShowCanvas ("UIMainMenu");		
		highScoreBeaten = false;

		isGameStarted = false;
		canRevive = true;

		score = 0;

		uiGameplay.UpdateScoreboard (score);
		platforms.SetPosition ("center");
	}

	public void StartGame()
	{
		// The 1 s delay runs through Invoke, so it is scaled by Time.timeScale.
		Invoke("DelayedStartGame", 1f);
	}

	void DelayedStartGame()
	{
		isGameStarted = true;


		GameplayManager.instance.StartGameplay ();

		UIController.instance.ShowCanvas ("UIGameplay");
		

		platforms.AssignPlatforms ();
		platforms.IntroAnimation ();
		docks.IntroAnimation ();

		Prefs.AddInt ("GamesPlayed", 1);

		EveryplayController.instance.StartRecording ();
	}

	public void Revive()
	{
		Debug.Log ("REVIVE");
		UIController.instance.HideCanvas ("UIRevive");
		UIController.instance.ShowCanvas ("UIGameplay");
		// Gameplay restarts first, then ReviveReset runs on the restarted state.
		GameplayManager.instance.StartGameplay ();

		GameplayManager.instance.ReviveReset ();
	}

	public void GameOver()
	{
		// The first GameOver only shows the revive screen; the next one ends the round.
		if (canRevive) 
		{
			UIController.instance.ShowCanvas ("UIRevive");
			canRevive = false;
		} 
		else 
		{
			UIController.instance.HideCanvas ("UIGameplay");
			UIController.instance.HideCanvas ("UIRevive");

			UIController.instance.ShowCanvas ("UIGameOver");
			UIController.instance.ShowCanvas ("UIXXXToGo");

			platforms.OutroAnimation ();
			docks.OutroAnimation ();

			// LastScore is saved before the high score check and the rate check, which reads the
			// counter that CheckForHighscore may just have raised.
			SetLastScore ();
			CheckForHighscore ();
			CheckForRate ();
			SendScoreAnalyticsEvent ();
			SocialController.instance.ReportScoreToLeaderboard ();

			AdsController.instance.HandleInterstitials ();

			EveryplayController.instance.StopRecording ();

			//Change and randomize environment after fadeout
			ThemeController.instance.Invoke ("FadeOut", 0f);
			// Randomizing at 1 s falls between the fade out at 0 s and the fade in at 2 s.
			ThemeController.instance.Invoke ("RandomizeThemeTemp", 1f);
			ThemeController.instance.Invoke ("FadeIn", 2f);
		}



	}
	void SetLastScore()
	{
		Prefs.SetInt ("LastScore", score);

	}
	void CheckForHighscore()
	{
		// Strict comparison: matching the stored high score exactly does not count as beating it.
		if (score > Prefs.GetInt ("HighScore")) 
		{			
			Prefs.SetInt ("HighScore", score);
			Prefs.AddInt ("HighScoreTimesBeaten", 1);
		}
	}
	void CheckForRate()
	{
		if (Prefs.GetBool ("Rated") == false) 
		{
			// E.g. a third high score raises the counter to 3, shows UIRate and sets the counter
			// back to 0; once Rated is true no prompt appears.
			if (Prefs.GetInt ("HighScoreTimesBeaten") >= RATE_EVERY_X_HIGHSCORES) {
				Debug.Log ("Showing UI Rate, because apparently highscore has been beaten " + (RATE_EVERY_X_HIGHSCORES-1) + " times");
				UIController.instance.ShowCanvas ("UIRate");

				Prefs.SetInt ("HighScoreTimesBeaten", 0);
			}
		}
	}
	void SendScoreAnalyticsEvent()
	{
		int s = score;
		// Buckets are inclusive at the top, e.g. 30 reports 11-30 and 31 reports 31-50.
		if (s <= 10) {
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Scored_0-10");
		}
		else if (s <= 30) {
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Scored_11-30");
		}
		else if (s <= 50) {
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Scored_31-50");
		}
		else if (s <= 75) {
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Scored_51-75");
		}
		else if (s <= 100) {
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Scored_76-100");
		}
		else if (s <= 150) {
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Scored_101-150");
		}
		else if (s <= 200) {
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Scored_151-200");
		}
		else if (s > 200) {
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Scored_200+");
		}
	}

	// -- Actions --
	public void AddGems(int amount)
	{
		Debug.Log ("Adding gems: " + amount);
		// Adds to the stored total; listeners receive the new total, not the amount added.
		Prefs.AddInt ("Gems", amount);


		//Trigger Event
		if (OnGemAmountChanged!=null)
			OnGemAmountChanged (GetCurrentGemAmount ());
		else {
			Debug.Log ("Event is null");
		}
	}
	public void AddScore(int amount)
	{
		score = score + amount;
		ObscuredPrefs.SetInt ("Score", score);
		uiGameplay.UpdateScoreboard (score);

		// HighscoreEffect sets the flag the first time the score passes the stored high score, so
		// the check stops after that; ResetGame clears it.
		if (!highScoreBeaten)
		{
			if (score > Prefs.GetInt ("HighScore"))
			{
				HighscoreEffect ();
			}
		}
	}

	void HighscoreEffect()
	{
		highScoreBeaten = true;
	}


	// -- Pausing --
	public void PauseGame()
	{
		UIController.instance.ShowCanvas ("UIPause");
        // timeScale 0 freezes tweens and Invoke timers; UnpauseGame restores GameplayManager's
        // GameTimeScale rather than 1, keeping any slowdown.
        Time.timeScale = 0;
		isGamePaused = true;
	}

	public void UnpauseGame()
	{
		UIController.instance.HideCanvas ("UIPause");
		Time.timeScale = GameplayManager.instance.GameTimeScale;
		isGamePaused = false;
	}

	// -- Input --
	void Update()
	{
		if (GameplayManager.instance.isGameplayStarted () && isGamePaused == false) {
			ProcessInput ();
		}
	}

	void ProcessInput()
	{
		if (Input.GetKeyDown(KeyCode.LeftArrow)) 
		{
			InputLeft ();
		}
		if (Input.GetKeyDown(KeyCode.RightArrow)) 
		{
			InputRight ();
		}

		int i = 0;
		while (i < Input.touchCount) 
		{
			Touch touch = Input.touches [i];
			switch (touch.phase) 
			{
				case TouchPhase.Began:
					// Touches on the left half move left; on the right half, only touches below
					// the top seventh move right, e.g. with height 1400 only y < 1200.
					if (touch.position.x < Camera.main.pixelWidth/2) 
					{
						InputLeft ();	
					} 
					else if (touch.position.y < Camera.main.pixelHeight - Camera.main.pixelHeight/7) 
					{
						InputRight ();
					}
					break;
			}
			++i;
		}

	}
	void InputLeft()
	{
		platforms.MoveLeft ();
	}
	void InputRight()
	{
		platforms.MoveRight ();
	}


	// -- Cheats & Debug --
	public void ResetAllProgress()
	{
		// Wipes both the plain and the obscured preference stores.
		PlayerPrefs.DeleteAll ();
		ObscuredPrefs.DeleteAll ();
	}


	// -- Miscellaneous --
	public int GetCurrentGemAmount()
	{
		return Prefs.GetInt ("Gems");
	}
	public int GetCurrentScore()
	{
		return score;
	}

}
