using System.Linq;
using UnityEngine;
using Xunit;

public class GameFlowTests {
	[Fact]
	public void StartShowsTheMenuCentredWithSavedAudio() {
		SceneBuilder scene = Play.Start(() => {
			Prefs.SetBool("SoundMuted", true);
			Prefs.SetBool("WasMusicEnabled", true);
		});
		Assert.Equal(new[] { "UIMainMenu" }, SceneBuilder.CANVASES.Where(Play.Shown));
		Assert.Equal(0, GameController.instance.GetCurrentScore());
		Assert.Equal("0", GameController.instance.uiGameplay.scoreText.text);
		Assert.Equal("center", Platforms.instance.currentPosition);
		Assert.Equal(Vector3.zero, Platforms.instance.transform.position);
		// With the platforms in the centre lane, only the centre kill zones are off and both side
		// pairs stay on.
		Assert.DoesNotContain(KillZones.instance.KillZoneCenter, z => z.enabled);
		Assert.All(KillZones.instance.KillZoneLeft.Concat(KillZones.instance.KillZoneRight), z => Assert.True(z.enabled));
		// SoundMuted gives -100 on the mixer. WasMusicEnabled alone leaves music at 0, and a
		// missing mixer parameter would read NaN.
		Assert.Equal(-100, scene.Level("SoundVolume"));
		Assert.Equal(0, scene.Level("MusicVolume"));
	}

	[Fact]
	public void PlayStartsGameplayAfterOneSecond() {
		SceneBuilder scene = Play.Start(() => Prefs.SetBool("TutorialDone", true));
		Assert.True(scene.Click("Play"));
		Assert.False(Play.Shown("UIMainMenu"));
		// 0.95 s is just short of the one-second start delay, so nothing has begun and GamesPlayed
		// is not yet counted.
		SceneBuilder.Wait(0.95f);
		Assert.False(GameplayManager.instance.isGameplayStarted() || Play.Shown("UIGameplay"));
		Assert.Equal(0, Prefs.GetInt("GamesPlayed"));
		SceneBuilder.Wait(0.1f);
		Assert.True(GameplayManager.instance.isGameplayStarted() && GameController.instance.isGameStarted);
		Assert.True(Play.Shown("UIGameplay"));
		Assert.Equal(1, Prefs.GetInt("GamesPlayed"));
		// The top platform starts above 7 and is at 3.5 one second later.
		Assert.True(Platforms.instance.platforms[0].transform.localPosition.y > 7);
		SceneBuilder.Wait(1f);
		Assert.Equal(3.5f, Platforms.instance.platforms[0].transform.localPosition.y);
		Assert.Equal(-4, GameController.instance.docks.transform.GetChild(0).localPosition.x);
	}

	[Fact]
	public void FirstGameTutorialRepeatsItsAstronautAndEndsOnLeftThenRight() {
		SceneBuilder scene = Play.Start();
		scene.Click("Play");
		SceneBuilder.Wait(1.05f);
		Assert.True(TutorialManager.instance.ActivatedTutorial);
		Astronaut first = Assert.Single(AstronautsManager.instance.AllAstronauts);
		Assert.True(first.TutorialAstronaut);
		// Until stops once the astronaut is destroyed, or after its default 12 seconds.
		Play.Until(() => !first);
		Astronaut again = Assert.Single(AstronautsManager.instance.AllAstronauts);
		Assert.True(again.TutorialAstronaut && !again.killed);
		Assert.False(GameplayManager.instance.GameOver || Play.Shown("UIRevive"));
		// The tutorial advances right, then left, then right, and only the last press saves
		// TutorialDone.
		Play.Key(KeyCode.RightArrow);
		Assert.True(TutorialManager.instance.WaitForLeftButton);
		Play.Key(KeyCode.LeftArrow);
		Assert.True(TutorialManager.instance.WaitForRightButton);
		Assert.False(Prefs.GetBool("TutorialDone"));
		Play.Key(KeyCode.RightArrow);
		Assert.False(TutorialManager.instance.ActivatedTutorial);
		Assert.True(Prefs.GetBool("TutorialDone"));
	}

	[Fact]
	public void LossSavesTheLostAstronautAndOffersReviveOnceAfterADelay() {
		// Two regulars on paths 0 and 1, half a second apart, so the second is still flying when
		// the first is lost.
		Play.Game();
		Astronaut first = AstronautSpawner.instance.Spawn("regulars", 0);
		SceneBuilder.Wait(0.5f);
		Astronaut second = AstronautSpawner.instance.Spawn("regulars", 1);
		Play.Until(() => first.killed);
		Assert.Equal("regulars", PlayerPrefs.GetString("AstronautLostID"));
		Assert.Equal(first.GetComponent<RandomController>().GetRandomType(), Prefs.GetInt("AstronautLostIDRandom"));
		Assert.True(GameplayManager.instance.GameOver);
		Assert.False(GameController.instance.isGameStarted);
		// The revive screen is expected between 1.1 and 1.25 s after the loss, once the remaining
		// astronaut has also been killed.
		SceneBuilder.Wait(1.1f);
		Assert.True(second.killed);
		Assert.False(Play.Shown("UIRevive"));
		SceneBuilder.Wait(0.15f);
		Assert.True(Play.Shown("UIRevive"));
		Assert.Empty(AstronautsManager.instance.AllAstronauts);
		SceneBuilder.Wait(1f);
		Assert.False(Play.Shown("UIGameOver"));
	}

	[Fact]
	public void ReviveBringsTheSnapshotBack() {
		SceneBuilder scene = Play.Game();
		// After the loss the score is 2 with two gems, and play time already exceeds 5 s.
		Play.ScoreAndLose();
		float played = GameplayManager.instance.playTime;
		SceneBuilder.Wait(1.3f);
		Assert.Equal(0, GameplayManager.instance.GemsInGameplay + GameplayManager.instance.playTime);
		// Revive must bring back the gems, play time and score that were in place before the reset
		// seen at 1.3 s.
		Assert.True(scene.Click("Revive"));
		Assert.Equal(2, GameplayManager.instance.GemsInGameplay);
		Assert.Equal(played, GameplayManager.instance.playTime);
		Assert.True(played > 5);
		Assert.Equal(2, GameController.instance.GetCurrentScore());
		Assert.True(Play.Shown("UIGameplay") && !Play.Shown("UIRevive"));
		Assert.True(GameplayManager.instance.isGameplayStarted() && !GameplayManager.instance.GameOver);
		Assert.Empty(AstronautsManager.instance.AllAstronauts);
	}

	[Fact]
	public void GameOverSavesScoresReportsAndChangesTheTheme() {
		// The high score of 1 has been beaten twice before, so scoring 2 is the third beat: the
		// rating screen shows and the count returns to 0.
		SceneBuilder scene = Play.Game(() => {
			Prefs.SetInt("GamesPlayed", 2);
			Prefs.SetInt("HighScore", 1);
			Prefs.SetInt("HighScoreTimesBeaten", 2);
		});
		Play.ScoreAndLose();
		SceneBuilder.Wait(1.3f);
		// All themes are switched on, so the later single active theme shows that the change
		// turned the others off.
		foreach (GameObject theme in ThemeController.instance.themes) theme.SetActive(true);
		string said = Play.Output(() => scene.Click("NoThanks"));
		Assert.Equal(new[] { "UIGameOver", "UIXXXToGo", "UIRate" }, SceneBuilder.CANVASES.Where(Play.Shown));
		Assert.Equal(2, Prefs.GetInt("LastScore"));
		Assert.Equal(2, Prefs.GetInt("HighScore"));
		Assert.Equal(0, Prefs.GetInt("HighScoreTimesBeaten"));
		Assert.Contains("Social.ReportScore: 2 to highscore", said);
		Assert.Contains("Heyzap: interstitial shown", said);
		// The top platform climbs from 3.5 to 8 over about 1.1 s; the theme swaps only after it
		// arrives, and the fader fades back in a second later.
		Transform top = Platforms.instance.platforms[0].transform;
		Assert.Equal(3.5f, top.localPosition.y);
		SceneBuilder.Wait(0.5f);
		Assert.InRange(top.localPosition.y, 4f, 7.5f);
		Assert.All(ThemeController.instance.themes, t => Assert.True(t.activeSelf));
		SceneBuilder.Wait(0.6f);
		Assert.Equal(8, top.localPosition.y);
		Assert.Single(ThemeController.instance.themes, t => t.activeSelf);
		Assert.True(ThemeController.instance.fader.GetBool("FadeOut") && !ThemeController.instance.fader.GetBool("FadeIn"));
		SceneBuilder.Wait(1f);
		Assert.True(ThemeController.instance.fader.GetBool("FadeIn"));
		scene.Click("Home");
		Assert.Equal(new[] { "UIMainMenu", "UIRate" }, SceneBuilder.CANVASES.Where(Play.Shown));
		Assert.Equal(0, GameController.instance.GetCurrentScore());
		Assert.Equal("center", Platforms.instance.currentPosition);
	}

	[Fact]
	public void PauseHoldsTheGameUntilResume() {
		SceneBuilder scene = Play.Game();
		Astronaut a = AstronautSpawner.instance.Spawn("regulars", 0);
		SceneBuilder.Wait(0.2f);
		// Once paused, a key press and a full second of frames change neither the lane nor the
		// astronaut's position.
		Assert.True(scene.Click("Pause"));
		Vector3 at = a.transform.position;
		Play.Key(KeyCode.LeftArrow);
		SceneBuilder.Wait(1f);
		Assert.True(Play.Shown("UIPause"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(at, a.transform.position);
		Assert.Equal("center", Platforms.instance.currentPosition);
		Assert.True(scene.Click("Resume"));
		Assert.False(Play.Shown("UIPause"));
		Assert.Equal(1, Time.timeScale);
		// After Resume the astronaut falls again, so its y drops below the paused value.
		SceneBuilder.Wait(0.2f);
		Assert.True(a.transform.position.y < at.y);
	}

	[Fact]
	public void EveryplayRecordsTheRunAndSharesTheScore() {
		SceneBuilder scene = Play.Start(() => Prefs.SetBool("TutorialDone", true));
		Assert.Contains("Everyplay: StartRecording", Play.Output(() => {
			scene.Click("Play");
			SceneBuilder.Wait(1.05f);
		}));
		Assert.True(Everyplay.IsRecording());
		Play.ScoreAndLose();
		SceneBuilder.Wait(1.3f);
		scene.Click("NoThanks");
		SceneBuilder.Wait(0.5f);
		Assert.True(Everyplay.IsRecording());
		// Share clears the recording flag at once, while StopRecording is printed only within the
		// next 0.6 s.
		string said = Play.Output(() => scene.Click("Share"));
		Assert.False(Everyplay.IsRecording());
		Assert.Contains("Everyplay: ShowSharingModal (Score=2)", said);
		Assert.Contains("Everyplay: StopRecording", Play.Output(() => SceneBuilder.Wait(0.6f)));
	}
}
