/*
 * Checks the menu and debug buttons, the astronaut catalogue, the play button's blink and the
 * camera size for each screen shape. Every test builds the scene with Play.Start and clicks
 * buttons by name through SceneBuilder. Saved values are read through Prefs and mixer levels
 * through Level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {
	[Fact]
	public void AudioPoolsSourcesSavesMuteAndPlaysTheClick() {
		SceneBuilder scene = Play.Start();
		Transform controller = AudioController.instance.transform;
		Assert.Equal(10, controller.childCount);
		List<AudioSource> pool = Enumerable.Range(0, 10).Select(i => controller.GetChild(i).GetComponent<AudioSource>()).ToList();
		Assert.DoesNotContain(pool, s => s.isPlaying);
		scene.Click("MuteSound");
		// The click sound plays from exactly one of the ten pooled sources, even on the button
		// that mutes sound.
		Assert.Equal("button_click", Assert.Single(pool, s => s.isPlaying).clip.name);
		Assert.Equal(-100, scene.Level("SoundVolume"));
		Assert.True(Prefs.GetBool("SoundMuted"));
		scene.Click("MuteMusic");
		Assert.Equal(-100, scene.Level("MusicVolume"));
		Assert.True(Prefs.GetBool("MusicMuted"));
		scene.Click("UnmuteSound");
		scene.Click("UnmuteMusic");
		Assert.Equal(0, scene.Level("SoundVolume"));
		Assert.Equal(0, scene.Level("MusicVolume"));
		Assert.False(Prefs.GetBool("SoundMuted") || Prefs.GetBool("MusicMuted"));
	}

	[Fact]
	public void GemsAreAddedZeroedAndReadBack() {
		SceneBuilder scene = Play.Start();
		List<int> told = new List<int>();
		// The handler is static, so finally clears it to keep it out of later tests.
		GameController.OnGemAmountChanged = told.Add;
		try {
			scene.Click("AddGems");
			scene.Click("AddGems");
			// Each AddGems adds 49, giving 49 then 98, and ZeroGems reports 0.
			Assert.Equal(98, GameController.instance.GetCurrentGemAmount());
			scene.Click("ZeroGems");
			Assert.Equal(0, GameController.instance.GetCurrentGemAmount());
			Assert.Equal(new[] { 49, 98, 0 }, told);
		} finally {
			GameController.OnGemAmountChanged = null;
		}
	}

	[Fact]
	public void CatalogueFindsUnlocksAndPricesAstronauts() {
		Play.Start();
		AstronautsData data = AstronautsData.instance;
		AstronautData clown = data.GetAstronautByOrder(2);
		Assert.Equal("clown", clown.name);
		Assert.Equal(1, data.GetAstronautByName("jetman").order);
		Assert.Equal(2, data.GetUnlockedAstronautsCount());
		Assert.True(Prefs.GetBool("Unlocked_regulars") && Prefs.GetBool("Unlocked_jetman"));
		Assert.False(clown.isUnlocked || Prefs.GetBool("Unlocked_clown"));
		// Clown is expected at unlock cost 40, and CanUnlockAstronaut switches from false to true
		// between 39 and 40 gems.
		Assert.Same(clown, data.GetRandomAstronautByUnlockCost(40));
		Prefs.SetInt("Gems", 39);
		Assert.False(data.CanUnlockAstronaut());
		Prefs.SetInt("Gems", 40);
		Assert.True(data.CanUnlockAstronaut());
	}

	[Fact]
	public void DebugResetClearsProgressAndRelocksBoughtAstronauts() {
		SceneBuilder scene = Play.Start(() => Prefs.SetBool("TutorialDone", true));
		scene.Click("AddGems");
		AstronautData clown = AstronautsData.instance.GetAstronautByName("clown");
		clown.isUnlocked = true;
		// Reset relocks clown but keeps the two starting astronauts, and it clears the gems and
		// the tutorial flag.
		scene.Click("ResetProgress");
		Assert.False(clown.isUnlocked);
		Assert.Equal(2, AstronautsData.instance.GetUnlockedAstronautsCount());
		Assert.Equal(0, GameController.instance.GetCurrentGemAmount());
		Assert.False(Prefs.GetBool("TutorialDone"));
	}

	[Fact]
	public void SheepFrenzyAdOpensTheStoreAndGoes() {
		SceneBuilder scene = Play.Start();
		string said = Play.Output(() => scene.Click("Ad"));
		Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/details?id=mobi.sheepfrenzy", said);
		Assert.Contains("design event SheepFrenzyClicked", said);
		Assert.True(Prefs.GetBool("DidClickSheepFrenzy"));
		// A frame after the click the close button no longer answers, so the ad is gone.
		Engine.RunFrame(SceneBuilder.FRAME);
		Assert.False(scene.Click("CloseAd"));
	}

	[Fact]
	public void PlayButtonBlinksUntilHidden() {
		SceneBuilder scene = Play.Start();
		Button play = scene.buttons["Play"];
		Image image = play.GetComponent<Image>();
		// The play sprite alternates every half second, PlayOff at 0.5 s and PlayOn at 1 s, and
		// the highlighted sprite follows it.
		SceneBuilder.Wait(0.5f);
		Assert.Equal("PlayOff", image.sprite.name);
		SceneBuilder.Wait(0.5f);
		Assert.Equal("PlayOn", image.sprite.name);
		Assert.Equal("PlayOn", play.spriteState.highlightedSprite.name);
		// Clicking Play stops the blink on PlayOff.
		scene.Click("Play");
		Assert.Equal("PlayOff", image.sprite.name);
		Assert.Equal("PlayOff", play.spriteState.highlightedSprite.name);
		SceneBuilder.Wait(1f);
		Assert.Equal("PlayOff", image.sprite.name);
	}

	[Theory]
	[InlineData(1080, 1920, 5f)]
	[InlineData(2048, 1536, 5.5f)]
	[InlineData(1331, 1000, 5.5f)]
	[InlineData(1340, 1000, 5f)]
	[InlineData(1920, 1080, 5f)]
	public void CameraWidensOnlyNearFourToThree(int width, int height, float size) {
		// The resolution is set in before, so it replaces Start's default and is in place before
		// the build.
		Play.Start(() => Screen.SetResolution(width, height, true));
		Assert.Equal(size, Camera.main.orthographicSize);
	}
}
