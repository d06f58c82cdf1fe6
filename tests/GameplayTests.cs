/*
 * Exercises gameplay rules on a running game: spawning limits, lane moves from keys and taps,
 * catching and docking astronauts, flight sounds, VIP alarms and gem pop-ups. Most tests start
 * with Play.Game and place astronauts with AstronautSpawner.Spawn or Play.Spawn2. They steer
 * astronauts with Play.Guide and advance time frame by frame before reading singleton state.
 */
using UnityEngine;
using Xunit;

public class GameplayTests {
	/// <summary>
	/// Checks the lane name, the platforms' x and the kill zones. A pair is enabled exactly when
	/// its x differs from the platforms' x, so at -2.5 the left pair is off and the other two pairs
	/// are on.
	/// </summary>
	static void AtLane(string lane, float x) {
		Assert.Equal(lane, Platforms.instance.currentPosition);
		Assert.Equal(x, Platforms.instance.transform.position.x);
		KillZones zones = KillZones.instance;
		foreach ((BoxCollider2D[] pair, float zoneX) in new[] { (zones.KillZoneLeft, -2.5f), (zones.KillZoneCenter, 0f), (zones.KillZoneRight, 2.5f) })
			Assert.All(pair, z => Assert.Equal(zoneX != x, z.enabled));
	}

	[Fact]
	public void SpawnerFillsUpToTheMaximumWithFlyingUnlockedAstronauts() {
		Play.Game();
		// With jetman locked, the spawned astronaut is expected to be a regular.
		AstronautsData.instance.GetAstronautByName("jetman").isUnlocked = false;
		// The 3-second limit bounds the wait; the first spawn is expected at 3.5 to 3.6 s of game
		// time.
		Play.Until(() => AstronautsManager.instance.AllAstronauts.Count > 0, 3);
		Assert.InRange(Time.time, 3.5f, 3.6f);
		Astronaut spawned = Assert.Single(AstronautsManager.instance.AllAstronauts);
		Assert.Equal("regulars", spawned.AstronautType);
		Vector3 at = spawned.transform.position;
		AstronautSpawner.instance.Spawn("regulars", 1);
		// With two astronauts the spawner is at its maximum, so after 2.6 s there are still
		// exactly two, and the first has fallen more than 3 units on path 0.
		SceneBuilder.Wait(2.6f);
		Assert.Equal(2, AstronautsManager.instance.AllAstronauts.Count);
		Assert.Equal(0, spawned.PathNr);
		Assert.True(spawned.transform.position.y < at.y - 3);
	}

	[Fact]
	public void KeysAndTapsMoveThePlatformsBetweenLanesDuringGameplay() {
		SceneBuilder scene = Play.Start(() => Prefs.SetBool("TutorialDone", true));
		// Before Play is clicked, keys do not move the platforms.
		Play.Key(KeyCode.LeftArrow);
		AtLane("center", 0);
		scene.Click("Play");
		SceneBuilder.Wait(1.05f);
		Play.Key(KeyCode.LeftArrow);
		AtLane("left", -2.5f);
		Play.Key(KeyCode.LeftArrow);
		AtLane("left", -2.5f);
		// On the 1080-wide screen x 900 is the right half and x 100 the left half; each tap moves
		// one lane.
		Play.Tap(900, 500);
		AtLane("center", 0);
		Play.Key(KeyCode.RightArrow);
		AtLane("right", 2.5f);
		Play.Key(KeyCode.RightArrow);
		AtLane("right", 2.5f);
		Play.Tap(100, 500);
		AtLane("center", 0);
	}

	[Fact]
	public void CaughtAstronautBouncesOntoTheNextPath() {
		Play.Game();
		Astronaut a = Play.Spawn2(0);
		// With the platforms moved left, the astronaut on path 0 is caught, bounced onto path 1
		// toward the top platform, and keeps rising.
		Play.Key(KeyCode.LeftArrow);
		Play.Until(() => a.PathNr > 0);
		Assert.Equal(1, a.PathNr);
		Assert.Equal(PlatformPosition.Top, a.goesToPlatform);
		Assert.Equal(4, a.animator.GetInteger("State"));
		Assert.True(Platforms.instance.platforms[1].GetComponent<Animator>().GetBool("Blink"));
		float y = a.transform.position.y;
		SceneBuilder.Wait(0.6f);
		Assert.Equal(1, a.PathNr);
		Assert.False(a.killed);
		Assert.True(a.transform.position.y > y + 1);
	}

	[Fact]
	public void DockScoresPointsGemsDifficultyAndPopUp() {
		Play.Game();
		Astronaut a = Play.Spawn2(0);
		Play.Guide(a);
		Assert.Equal(2, GameController.instance.GetCurrentScore());
		Assert.Equal("2", GameController.instance.uiGameplay.scoreText.text);
		Assert.Equal(2, GameController.instance.GetCurrentGemAmount());
		Assert.Equal(2, GameplayManager.instance.GemsInGameplay);
		// 2 gems give an expected speed of 1 + 0.5 × 2 / 30 ≈ 1.0333.
		Assert.Equal(1 + 0.5f * 2 / 30, GameplayManager.instance.GetGameSpeed(), 4);
		// Scoring at this dock adds two pop-ups under pointsRight and none under pointsLeft.
		Assert.Equal(2, GameplayManager.instance.pointsRight.transform.childCount);
		Assert.Equal(0, GameplayManager.instance.pointsLeft.transform.childCount);
		SceneBuilder.Wait(2.05f);
		Assert.True(!a);
	}

	[Fact]
	public void FlightSoundsOfScoredAndLostJetmenStop() {
		Play.Game();
		AstronautSpawner.instance.Spawn("jetman", 0);
		Play.Guide(AstronautSpawner.instance.Spawn("jetman", 0));
		AstronautSpawner.instance.Spawn("jetman", 0);
		Astronaut lost = AstronautSpawner.instance.Spawn("jetman", 0);
		Play.Until(() => lost.killed);
		SceneBuilder.Wait(2.5f);
		// After the lost jetman and 2.5 s more, no pooled source may still be playing a flight
		// loop.
		Transform pool = AudioController.instance.transform;
		for (int i = 0; i < pool.childCount; i++)
			Assert.False(pool.GetChild(i).GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void VipAlarmShowsWhileItFliesAndHidesWhenItScores() {
		Play.Game();
		Astronaut vip = Play.Spawn2(0);
		vip.isVIP = true;
		Engine.RunFrame(SceneBuilder.FRAME);
		Animator alarm = GameplayManager.instance.AlarmLeft.GetComponent<Animator>();
		Assert.True(GameplayManager.instance.isVipEnabled);
		Assert.True(alarm.GetBool("StartAllarm") && !alarm.GetBool("EndAllarm"));
		Assert.True(GameplayManager.instance.DarkBckgroundEffect.GetComponent<Animator>().GetBool("ShowDark"));
		GameObject light = vip.VIPRedLight;
		Assert.Same(vip.transform, light.transform.parent);
		Play.Guide(vip);
		Engine.RunFrame(SceneBuilder.FRAME);
		Assert.False(GameplayManager.instance.isVipEnabled);
		Assert.True(alarm.GetBool("EndAllarm") && !alarm.GetBool("StartAllarm"));
		Assert.True(GameplayManager.instance.DarkBckgroundEffect.GetComponent<Animator>().GetBool("HideDark"));
		// The red light is destroyed along with the scored VIP.
		Assert.True(!light);
	}

	[Fact]
	public void GemPopUpShowsTheCountsPrefabAndGoesAfterThreeSeconds() {
		Play.Start();
		Transform right = GameplayManager.instance.pointsRight.transform;
		GameplayManager.instance.pointsRight.ShowGemPoints(3);
		Transform popUp = right.GetChild(0);
		Assert.Equal("Gems3(Clone)", popUp.name);
		Assert.Equal(right.position, popUp.position);
		Assert.True(popUp.GetComponent<Animator>().GetBool("ShowBonus"));
		SceneBuilder.Wait(2.9f);
		Assert.Equal(1, right.childCount);
		// The pop-up is removed between 2.9 and 3.1 s.
		SceneBuilder.Wait(0.2f);
		Assert.Equal(0, right.childCount);
	}
}
