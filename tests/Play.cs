// Shared steps for the tests: a fresh scene from the example's builder, keys, taps and guided astronauts.
using System;
using System.IO;
using UnityEngine;

public static class Play {
	const float FRAME = SceneBuilder.FRAME;

	/// <summary>Empty saved values, the default screen, then the scene and its first frame; before() runs ahead of the build.</summary>
	public static SceneBuilder Start(Action before = null) {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Screen.SetResolution(1080, 1920, true);
		Time.timeScale = 1;
		if (before != null) before();
		SceneBuilder scene = SceneBuilder.Build();
		Engine.RunFrame(FRAME);
		return scene;
	}

	/// <summary>Tutorial done, Play clicked and its second passed: gameplay runs.</summary>
	public static SceneBuilder Game(Action before = null) {
		SceneBuilder scene = Start(() => {
			Prefs.SetBool("TutorialDone", true);
			if (before != null) before();
		});
		scene.Click("Play");
		SceneBuilder.Wait(1.05f);
		return scene;
	}

	public static void Key(KeyCode key) {
		Input.PressKey(key);
		Engine.RunFrame(FRAME);
	}

	public static void Tap(float x, float y) {
		Input.AddTouch(new Vector2(x, y));
		Engine.RunFrame(FRAME);
	}

	public static bool Shown(string canvas) {
		return UIController.instance.transform.Find(canvas).gameObject.activeSelf;
	}

	public static float Level(this SceneBuilder scene, string name) {
		return scene.mixer.GetFloat(name, out float level) ? level : float.NaN;
	}

	/// <summary>Two regulars at once: the spawner is at its maximum (2) and adds none.</summary>
	public static Astronaut Spawn2(int pathWay) {
		AstronautSpawner.instance.Spawn("regulars", pathWay);
		return AstronautSpawner.instance.Spawn("regulars", pathWay);
	}

	public static void Until(Func<bool> done, float seconds = 12) {
		for (int i = 0; i < seconds / FRAME && !done(); i++) Engine.RunFrame(FRAME);
	}

	/// <summary>A second before each landing, presses keys to put the platforms in that lane, until the astronaut scores.</summary>
	public static void Guide(Astronaut a) {
		for (int i = 0; i < 900 && AstronautsManager.instance.AllAstronauts.Contains(a); i++) {
			float lane = a.pathS.Path.nodes[a.pathS.Path.nodes.Count - 1].x, at = Platforms.instance.transform.position.x;
			if (a.goesToPlatform != PlatformPosition.Miniature && a.timeToPlatform < 1 && lane != at) Input.PressKey(lane < at ? KeyCode.LeftArrow : KeyCode.RightArrow);
			Engine.RunFrame(FRAME);
		}
	}

	/// <summary>Scores two regulars at the right dock (score 2), then loses two in the left lane.</summary>
	public static void ScoreAndLose() {
		Guide(Spawn2(0));
		Astronaut lost = Spawn2(0);
		Until(() => lost.killed);
	}

	/// <summary>What the game and the print-only stand-ins write while act() runs.</summary>
	public static string Output(Action act) {
		TextWriter console = Console.Out;
		StringWriter text = new StringWriter();
		Console.SetOut(text);
		try {
			act();
		} finally {
			Console.SetOut(console);
		}
		return text.ToString();
	}
}
