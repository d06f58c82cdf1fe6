/*
 * Pins down edge cases of game rules: analytics score buckets, when the rating screen shows, tap
 * areas, difficulty clamping, catalogue fallbacks, the audio pool limit, saved mute flags and the
 * choice of gem pop-up. Most tests call game methods directly after Play.Start rather than playing
 * a round.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests {
	[Theory]
	[InlineData(10, "Scored_0-10")]
	[InlineData(11, "Scored_11-30")]
	[InlineData(200, "Scored_151-200")]
	[InlineData(201, "Scored_200+")]
	public void AnalyticsScoreBucketsIncludeTheirUpperEdge(int score, string bucket) {
		SceneBuilder scene = Play.Start();
		GameController.instance.AddScore(score);
		GameController.instance.GameOver();
		string said = Play.Output(() => scene.Click("NoThanks"));
		// Exactly one design event line is expected per game over. Scores of 10 and 200 fall in
		// the bucket they end, while 11 and 201 fall in the next one.
		Assert.EndsWith("design event " + bucket, Assert.Single(said.Split('\n'), l => l.Contains("design event")).Trim());
	}

	[Fact]
	public void RatingScreenComesOnEveryThirdHighScoreUntilRated() {
		SceneBuilder scene = Play.Start();
		bool Run(int score) {
			GameController.instance.AddScore(score);
			GameController.instance.GameOver();
			scene.Click("NoThanks");
			bool rate = Play.Shown("UIRate");
			scene.Click("CloseRate");
			scene.Click("Home");
			return rate;
		}
		// Home resets the score, so each run scores its own number: 1, 2 and 3 beat the high score
		// and the third beat shows the rating screen. A second 3 only ties, and 4, 5 and 6 beat it
		// again.
		Assert.Equal(new[] { false, false, true, false, false, false, true }, new[] { 1, 2, 3, 3, 4, 5, 6 }.Select(Run).ToArray());
		Prefs.SetBool("Rated", true);
		Assert.DoesNotContain(true, new[] { 7, 8, 9 }.Select(Run).ToArray());
	}

	[Fact]
	public void TapsMoveLeftOnTheLeftHalfAndRightBelowTheTopStrip() {
		Play.Game();
		// A left-half tap moves left even at y 1900, while a right-half tap at x 540 counts at y
		// 1645 but not at 1646.
		Play.Tap(539, 1900);
		Assert.Equal("left", Platforms.instance.currentPosition);
		Play.Tap(540, 1645);
		Assert.Equal("center", Platforms.instance.currentPosition);
		Play.Tap(1079, 1646);
		Assert.Equal("center", Platforms.instance.currentPosition);
	}

	[Theory]
	[InlineData(-30, 0f, 2)]
	[InlineData(17, 17 / 30f, 7)]
	[InlineData(60, 1f, 12)]
	public void DifficultyIsClampedAndMaxAstronautsFlooredPlusTwo(int gems, float level, int max) {
		Play.Start();
		GameplayManager gameplay = GameplayManager.instance;
		AnimationCurve beyond = new AnimationCurve(new Keyframe(-1, -1), new Keyframe(2, 2));
		// With these curves, the expected speed and time bucket both equal gems / 30 clamped to
		// 0..1, so -30, 17 and 60 give 0, 17/30 and 1.
		gameplay.AstronautsSpeedCurve = gameplay.Timebucket = gameplay.MaxAstronautsOnSceneCurve = beyond;
		gameplay.GemsInGameplay = gems;
		Assert.Equal(level, gameplay.GetGameSpeed(), 4);
		Assert.Equal(level, gameplay.getTimebucket(), 4);
		// The expected maxima match floor(10 × level) + 2: 17/30 gives 5.67, which floors to 5,
		// plus 2 is 7.
		Assert.Equal(max, gameplay.getMaxAstronauts());
	}

	[Fact]
	public void CatalogueFallsBackForUnknownNamesOrdersAndCosts() {
		Play.Start();
		AstronautsData data = AstronautsData.instance;
		// An unknown name falls back to the astronaut of order 0.
		Assert.Same(data.GetAstronautByOrder(0), data.GetAstronautByName("nobody"));
		Assert.Null(data.GetAstronautByOrder(3));
		Assert.Null(data.GetRandomAstronautByUnlockCost(41));
		Assert.Null(data.GetRandomAstronautByUnlockCost(0));
	}

	[Fact]
	public void AudioPoolRunsOutAfterTenPlayingSources() {
		Play.Start();
		AudioController audio = AudioController.instance;
		List<AudioSource> used = Enumerable.Range(0, 10).Select(i => audio.PlayClip(GameplayManager.instance.AlarmSound, 1, 1, true)).ToList();
		// Ten plays of the alarm take ten distinct live sources. The eleventh request prints the
		// full-pool message and gets null, and stopping one source frees that same source for
		// reuse.
		Assert.Equal(10, used.Where(s => s).Distinct().Count());
		Assert.Contains("POOL IS FULLY USED", Play.Output(() => Assert.Null(audio.PlayClip("button_click"))));
		used[3].Stop();
		Assert.Same(used[3], audio.PlayClip("button_click"));
	}

	[Fact]
	public void MutedWinsOverWasEnabledAtStart() {
		SceneBuilder scene = Play.Start(() => {
			foreach (string saved in new[] { "MusicMuted", "WasMusicEnabled", "SoundMuted", "WasSoundEnabled" })
				Prefs.SetBool(saved, true);
		});
		// Muted flags win over the matching Was…Enabled flags, so both volumes are -100.
		Assert.Equal(-100, scene.Level("MusicVolume"));
		Assert.Equal(-100, scene.Level("SoundVolume"));
	}

	[Fact]
	public void GemPopUpSkipsZeroAndUsesTheFirstAboveFive() {
		Play.Start();
		PointSpawner right = GameplayManager.instance.pointsRight;
		right.ShowGemPoints(0);
		Assert.Equal(0, right.transform.childCount);
		right.ShowGemPoints(6);
		Assert.Equal("Gems1(Clone)", right.transform.GetChild(0).name);
	}
}
