// Plays the engine's part for a player at a terminal: builds the scene, runs frames of 1/60 s and takes typed commands.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	const string HELP = "Commands: click NAME, left, right, tap X Y, wait S, status, quit";

	public static void Main(string[] args) {
		// Width and height come from the first two arguments only when at least two are given;
		// with fewer, 1080 by 1920 is used, and a non-numeric value makes int.Parse throw.
		Screen.SetResolution(args.Length > 1 ? int.Parse(args[0]) : 1080, args.Length > 1 ? int.Parse(args[1]) : 1920, true);
		SceneBuilder scene = SceneBuilder.Build();
		// One frame runs before the first command, so the scene has stepped once before any input
		// is taken.
		Engine.RunFrame(SceneBuilder.FRAME);
		Console.WriteLine(HELP);
		string line;
		// The loop ends at end of input, when ReadLine gives null, as well as on quit.
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			switch (words[0]) {
				case "quit":
					return;
				case "click":
					// A frame runs even when the click fails; with no name given,
					// ElementAtOrDefault yields null and the message shows an empty name.
					if (words.Length < 2 || !scene.Click(words[1])) Console.WriteLine("No button " + words.ElementAtOrDefault(1) + " on screen");
					Engine.RunFrame(SceneBuilder.FRAME);
					break;
				case "left":
				case "right":
					Input.PressKey(words[0] == "left" ? KeyCode.LeftArrow : KeyCode.RightArrow);
					Engine.RunFrame(SceneBuilder.FRAME);
					break;
				// The when guards send a tap without exactly two numbers, or a wait without
				// exactly one, to the help text in default.
				case "tap" when words.Length == 3:
					Input.AddTouch(new Vector2(float.Parse(words[1]), float.Parse(words[2])));
					Engine.RunFrame(SceneBuilder.FRAME);
					break;
				case "wait" when words.Length == 2:
					// Wait runs its own frames, so no extra frame follows here.
					SceneBuilder.Wait(float.Parse(words[1]));
					break;
				case "status":
					Console.WriteLine(Status(scene));
					break;
				default:
					Console.WriteLine(HELP);
					break;
			}
		}
	}

	static string Status(SceneBuilder scene) {
		float sound, music;
		scene.mixer.GetFloat("SoundVolume", out sound);
		scene.mixer.GetFloat("MusicVolume", out music);
		// Every name in CANVASES must exist as a child of UIController, since Find gives null
		// otherwise; platforms[0] and [1] are the top and bottom that SceneBuilder built, and the
		// volumes are the mixer's dB values.
		return string.Join("\n",
			"score " + GameController.instance.GetCurrentScore() + ", high score " + Prefs.GetInt("HighScore") + ", last score " + Prefs.GetInt("LastScore") + ", gems " + GameController.instance.GetCurrentGemAmount(),
			"unlocked astronauts " + AstronautsData.instance.GetUnlockedAstronautsCount() + " of " + AstronautsData.instance.GetAstronautsCount() + ", can unlock one: " + (AstronautsData.instance.CanUnlockAstronaut() ? "yes" : "no"),
			"canvases shown: " + string.Join(" ", SceneBuilder.CANVASES.Where(c => UIController.instance.transform.Find(c).gameObject.activeSelf)),
			"platforms " + Platforms.instance.currentPosition + ", top at " + Platforms.instance.platforms[0].transform.position + ", bottom at " + Platforms.instance.platforms[1].transform.position,
			"astronauts on stage: " + string.Join("; ", AstronautsManager.instance.AllAstronauts.Select(a => a.AstronautType + " at " + a.transform.position + " path " + a.PathNr + (a.killed ? " killed" : ""))),
			"time scale " + Time.timeScale + ", camera size " + Camera.main.orthographicSize + ", sound " + sound + " dB, music " + music + " dB");
	}
}
