// Plays the engine's part for the scene: builds in code what the editor's scene file holds, with placeholders
// for art and sound, under an inactive root that is then activated, so everything wakes as a loaded scene does.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Holds what the command loop needs after Build: the buttons by name, the mixer that Status reads,
/// and the clips collected while filling, which end up in AudioController.audioClips.
/// </summary>
public class SceneBuilder {
	/// <summary>
	/// Length of one frame in seconds; every frame that Program and Wait run uses it, so game time
	/// advances 1/60 s per frame.
	/// </summary>
	public const float FRAME = 1f / 60f;
	/// <summary>
	/// Names of the canvases made under UIController in Fill; Status looks each one up by name, so
	/// this list and the children must match.
	/// </summary>
	public static readonly string[] CANVASES = { "UIMainMenu", "UIGameplay", "UIPause", "UIRevive", "UIGameOver", "UIXXXToGo", "UIRate" };
	/// <summary>
	/// Keyed by GameObject name; AddButton assigns by key, so a second button with the same name
	/// would replace the first here.
	/// </summary>
	public readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();
	public AudioMixer mixer = new AudioMixer();
	/// <summary>
	/// Filled by Clip in creation order and copied to AudioController at the end of Fill.
	/// </summary>
	readonly List<AudioClip> clips = new List<AudioClip>();

	public static void Wait(float seconds) {
		// Runs the seconds rounded to whole frames: 0.5 gives 30 frames, 0.005 rounds to 0 and
		// runs none, and a negative value runs none.
		for (int i = 0; i < Math.Round(seconds / FRAME); i++) Engine.RunFrame(FRAME);
	}

	/// <summary>Clicks the button if it is on screen (its canvas shown).</summary>
	public bool Click(string name) {
		// False for an unknown name, a destroyed button, or one whose own object or any parent is
		// inactive; canvases start hidden, so Pause answers false until UIGameplay is shown.
		if (!buttons.TryGetValue(name, out Button button) || !button || !button.gameObject.activeInHierarchy) return false;
		// Runs the listeners in the order AddButton added them, so Play hides UIMainMenu before
		// GameController.StartGame runs.
		button.onClick.Invoke();
		return true;
	}

	static GameObject Make(string name, Transform parent, float x = 0, float y = 0) {
		GameObject go = new GameObject(name);
		// worldPositionStays false keeps the local values, so the position set next is relative to
		// the parent.
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y);
		return go;
	}

	/// <summary>
	/// A parentless object made inactive at once, so activating the scene root does not wake it; it
	/// serves only as a template.
	/// </summary>
	static GameObject Prefab(string name) {
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	AudioClip Clip(string name) {
		// Half a second of one-channel audio: 22050 samples at 44100 Hz, not streamed; each clip
		// made here also lands in the clips list.
		AudioClip clip = AudioClip.Create(name, 22050, 1, 44100, false);
		clips.Add(clip);
		return clip;
	}

	/// <summary>
	/// The sprite and a box collider of the same size are added before T, so T finds both when it
	/// wakes.
	/// </summary>
	static T Body<T>(GameObject go, float width, float height) where T : Component {
		go.AddComponent<SpriteRenderer>().size = new Vector2(width, height);
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// The Image goes on before the Button and ButtonClickSound after the listeners; the calls run
	/// on click in the order passed.
	/// </summary>
	void AddButton(string name, Transform parent, params UnityAction[] calls) {
		GameObject go = Make(name, parent);
		go.AddComponent<Image>();
		Button button = go.AddComponent<Button>();
		foreach (UnityAction call in calls) button.onClick.AddListener(call);
		go.AddComponent<ButtonClickSound>();
		buttons[name] = button;
	}

	/// <summary>
	/// Fill sets component fields after AddComponent, as in audio.audioMixer = mixer; that works
	/// because the root is still inactive, so no Awake has run yet.
	/// </summary>
	public static SceneBuilder Build() {
		SceneBuilder scene = new SceneBuilder();
		GameObject root = new GameObject("Scene");
		root.SetActive(false);
		scene.Fill(root.transform);
		root.SetActive(true);
		return scene;
	}

	void Fill(Transform root) {
		GameObject camera = Make("Main Camera", root);
		// The MainCamera tag is what Camera.main looks for, and Status reads that camera's
		// orthographicSize.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraSizeByAspect>();

		// An inactive template object holding an AudioSource, handed to AudioController and kept
		// outside the scene root.
		GameObject sourceTemplate = Prefab("AudioSource");
		sourceTemplate.AddComponent<AudioSource>();
		AudioController audio = Make("AudioController", root).AddComponent<AudioController>();
		audio.audioMixer = mixer;
		audio.sourceTemplate = sourceTemplate;
		// Held only in the clip list that goes to AudioController at the end of Fill.
		Clip("button_click");

		GameObject killParticle = Prefab("KillParticle");
		// The kill particle sits on an inactive template object like the prefabs.
		Make("AstronautsManager", root).AddComponent<AstronautsManager>().AstronautKillPartice = killParticle.AddComponent<ParticleSystem>();
		Transform astronauts = Make("AstronautsData", root).AddComponent<AstronautsData>().transform;
		// regulars: order 0, no unlock cost, reward 1, speed 3; SpawnRandom always keeps this type
		// among its candidates by this name.
		Astronaut regular = MakeAstronaut(astronauts, "regulars", 0, 0, 1, 3f);
		regular.DieSound = Enumerable.Range(0, 4).Select(i => Clip("die" + i)).ToArray();
		// Four controllers named regular0 to regular3, placed on the prefab so each spawned
		// regular carries them.
		regular.gameObject.AddComponent<RandomController>().controllers = Enumerable.Range(0, 4).Select(i => new RuntimeAnimatorController { name = "regular" + i }).ToList();
		// jetman: order 1, no cost, reward 2, speed 3.5; its Jet particle is a child of the
		// prefab.
		Astronaut jetman = MakeAstronaut(astronauts, "jetman", 1, 0, 2, 3.5f);
		jetman.SpecialParticles = new[] { Make("Jet", jetman.transform).AddComponent<ParticleSystem>() };
		jetman.FlightSound = new[] { Clip("jet_flight") };
		// clown is the only type with an unlock cost (40), and it gets no sounds or particles.
		MakeAstronaut(astronauts, "clown", 2, 40, 3, 3f);

		GamePathManager paths = Make("GamePathManager", root).AddComponent<GamePathManager>();
		// Regulars get a rightward and a leftward pathway, mirrored by MakePathWay; jetman gets
		// only a rightward one, with the special move on its first path.
		paths.AllPathWays.Add(MakePathWay(paths.transform, "RegularsRight", true, false));
		paths.AllPathWays.Add(MakePathWay(paths.transform, "RegularsLeft", false, false));
		paths.JetManPathWays.Add(MakePathWay(paths.transform, "JetmanRight", true, true));

		GameplayManager gameplay = Make("GameplayManager", root).AddComponent<GameplayManager>();
		// Each curve runs over time 0 to 1: the astronaut cap from 0 to 0.5, the time bucket from
		// 2.5 to 1, the speed factor from 1 to 1.5; at 0.5 the bucket curve gives 1.75.
		gameplay.gemsToMaxDifficulty = 30;
		gameplay.MaxAstronautsOnSceneCurve = AnimationCurve.Linear(0, 0, 1, 0.5f);
		gameplay.Timebucket = AnimationCurve.Linear(0, 2.5f, 1, 1);
		gameplay.AstronautsSpeedCurve = AnimationCurve.Linear(0, 1, 1, 1.5f);
		// Pop-up spawners on each side at x -3 and 3; Docks uses pointsRight for astronauts moving
		// right and pointsLeft otherwise.
		gameplay.pointsLeft = MakePointSpawner(gameplay.transform, "PointsLeft", -3);
		gameplay.pointsRight = MakePointSpawner(gameplay.transform, "PointsRight", 3);
		gameplay.GemsSound = Clip("gems");
		gameplay.PointsSound = Clip("points");
		gameplay.VIPBonusSound = Clip("vip_bonus");
		gameplay.AlarmSound = Clip("alarm");
		gameplay.AlarmLeft = Animated(Make("AlarmLeft", gameplay.transform));
		gameplay.AlarmRight = Animated(Make("AlarmRight", gameplay.transform));
		gameplay.VIPRedLightPrefab = Animated(Prefab("VIPRedLight"));
		gameplay.DustLeft = Dust(gameplay.transform, "DustLeft");
		gameplay.DustRight = Dust(gameplay.transform, "DustRight");
		gameplay.DarkBckgroundEffect = Animated(Make("DarkBackground", gameplay.transform));
		gameplay.SkullyEffect = Make("SkullyEffect", gameplay.transform);
		gameplay.TeleportEffect = Animated(Make("TeleportEffect", gameplay.transform));

		Platforms platforms = Make("Platforms", root).AddComponent<Platforms>();
		platforms.MPlatformMoveSound = Clip("platform_move");
		// Both platforms are children of one animated pair, the top at y 3.5 and the bottom at
		// -3.5, each 2 by 0.4.
		GameObject pair = Animated(Make("PlatformPair", platforms.transform));
		Platform top = Body<Platform>(Animated(Make("Top", pair.transform, 0, 3.5f)), 2, 0.4f);
		// Only the top is marked not down; the bottom keeps the field's default.
		top.DownPlatform = false;
		// Index 0 is the top and 1 the bottom, and Status prints them in that order.
		platforms.platforms = new[] { top, Body<Platform>(Animated(Make("Bottom", pair.transform, 0, -3.5f)), 2, 0.4f) };

		KillZones killZones = Make("KillZones", root).AddComponent<KillZones>();
		// Lanes at x -2.5, 0 and 2.5, the same x values at which the pathways' platform paths end;
		// each lane gets a 2 by 1 box at y 4.5 and another at -4.5.
		killZones.KillZoneLeft = MakeKillZone(killZones.transform, "Left", -2.5f);
		killZones.KillZoneCenter = MakeKillZone(killZones.transform, "Center", 0);
		killZones.KillZoneRight = MakeKillZone(killZones.transform, "Right", 2.5f);

		GameObject docksObject = Make("Docks", root);
		// The left side comes first, so LeftDock becomes child 0 and RightDock child 1, the order
		// Docks relies on; both 1 by 2 colliders sit on the Docks object itself, offset 5.2 to
		// each side, so the Docks component on that object is the one that sees contacts with
		// either box.
		foreach (float side in new[] { -5.2f, 5.2f }) {
			BoxCollider2D dock = docksObject.AddComponent<BoxCollider2D>();
			dock.size = new Vector2(1, 2);
			dock.offset = new Vector2(side, 0);
			Make(side < 0 ? "LeftDock" : "RightDock", docksObject.transform, side).AddComponent<SpriteRenderer>();
		}
		Docks docks = docksObject.AddComponent<Docks>();

		GameController game = Make("GameController", root).AddComponent<GameController>();
		game.docks = docks;
		game.platforms = platforms;
		Make("TutorialManager", root).AddComponent<TutorialManager>();
		Make("AstronautSpawner", root).AddComponent<AstronautSpawner>();
		ThemeController theme = Make("ThemeController", root).AddComponent<ThemeController>();
		theme.fader = Make("Fader", theme.transform).AddComponent<Animator>();
		// Three themes; only Theme0 stays active until ThemeController picks one.
		theme.themes = Enumerable.Range(0, 3).Select(i => Make("Theme" + i, theme.transform)).ToArray();
		theme.themes[1].SetActive(false);
		theme.themes[2].SetActive(false);
		Make("SocialController", root).AddComponent<SocialController>();
		Make("AdsController", root).AddComponent<AdsController>();
		EveryplayController everyplay = Make("EveryplayController", root).AddComponent<EveryplayController>();

		UIController ui = Make("UIController", root).AddComponent<UIController>();
		// Each canvas is hidden before the root wakes, so none shows until UIController.ShowCanvas
		// is called for it.
		Dictionary<string, Transform> canvas = CANVASES.ToDictionary(n => n, n => Make(n, ui.transform).transform);
		foreach (Transform c in canvas.Values) c.gameObject.SetActive(false);
		AddButton("Play", canvas["UIMainMenu"], () => ui.HideCanvas("UIMainMenu"), game.StartGame);
		BlinkButton blink = buttons["Play"].gameObject.AddComponent<BlinkButton>();
		blink.blinkOnSprite = new Sprite { name = "PlayOn" };
		blink.blinkOffSprite = new Sprite { name = "PlayOff" };
		AddButton("MuteSound", canvas["UIMainMenu"], audio.MuteSound);
		AddButton("UnmuteSound", canvas["UIMainMenu"], audio.UnmuteSound);
		AddButton("MuteMusic", canvas["UIMainMenu"], audio.MuteMusic);
		AddButton("UnmuteMusic", canvas["UIMainMenu"], audio.UnmuteMusic);
		// The debug and ad buttons are children of their own objects, so Click finds them on
		// screen only while UIMainMenu and that object are both active.
		DebugButtons debug = Make("DebugButtons", canvas["UIMainMenu"]).AddComponent<DebugButtons>();
		AddButton("ResetProgress", debug.transform, debug.ResetProgress);
		AddButton("AddGems", debug.transform, debug.AddGems);
		AddButton("ZeroGems", debug.transform, debug.ZeroGems);
		AddButton("TestHeyzap", debug.transform, debug.TestHeyzap);
		AdSheepFrenzy ad = Make("AdSheepFrenzy", canvas["UIMainMenu"]).AddComponent<AdSheepFrenzy>();
		AddButton("Ad", ad.transform, ad.ButtonAd);
		AddButton("CloseAd", ad.transform, ad.ButtonClose);
		UIGameplay uiGameplay = canvas["UIGameplay"].gameObject.AddComponent<UIGameplay>();
		uiGameplay.scoreText = Make("Score", canvas["UIGameplay"]).AddComponent<Text>();
		uiGameplay.VIPBar = Make("VIPBar", canvas["UIGameplay"]).AddComponent<Image>();
		game.uiGameplay = uiGameplay;
		AddButton("Pause", canvas["UIGameplay"], game.PauseGame);
		AddButton("Resume", canvas["UIPause"], game.UnpauseGame);
		AddButton("Revive", canvas["UIRevive"], game.Revive);
		AddButton("NoThanks", canvas["UIRevive"], game.GameOver);
		// Home hides both end-of-run canvases before ResetGame runs.
		AddButton("Home", canvas["UIGameOver"], () => ui.HideCanvas("UIGameOver"), () => ui.HideCanvas("UIXXXToGo"), game.ResetGame);
		AddButton("Share", canvas["UIGameOver"], everyplay.ShareEveryplay);
		AddButton("CloseRate", canvas["UIRate"], () => ui.HideCanvas("UIRate"));
		// This is the last step of Fill, so every clip made above is in the array; a clip made
		// after it would not be.
		audio.audioClips = clips.ToArray();
	}

	/// <summary>
	/// Builds an inactive, tagged prefab with a 0.6 by 0.6 body and an AstronautData object under
	/// AstronautsData that points at it; the reward serves as both the points and the gem value.
	/// </summary>
	Astronaut MakeAstronaut(Transform parent, string type, int order, int cost, int reward, float speed) {
		GameObject prefab = Prefab(type);
		// Docks scores only objects with this tag.
		prefab.tag = "Astronaut";
		Animated(prefab);
		Astronaut astronaut = Body<Astronaut>(prefab, 0.6f, 0.6f);
		astronaut.AstronautType = type;
		AstronautData data = Make(type, parent).AddComponent<AstronautData>();
		// Component.name is the GameObject's name, already set to type by Make; AstronautSpawner
		// finds types by this name.
		data.name = type;
		data.order = order;
		data.unlockCost = cost;
		data.pointsReward = reward;
		data.gemReward = reward;
		data.astronautPrefabs = prefab;
		data.speed = speed;
		data.RandomIdleAnimations = 2;
		return astronaut;
	}

	/// <summary>
	/// From above the screen at one side, down to the bottom platform's lane on that side, up to the
	/// top one in the middle, down to the far lane, then into the dock (a Miniature path with no fall path).
	/// </summary>
	static PathWay MakePathWay(Transform parent, string name, bool right, bool special) {
		PathWay pathWay = Make(name, parent).AddComponent<PathWay>();
		pathWay.isMovingRight = right;
		// s mirrors every x for leftward pathways; y 3.1 is the lane height used for both
		// platforms.
		float s = right ? 1 : -1, y = 3.1f;
		// Traced for right: path 0 runs from (-4.5, 7) down to (-2.5, -3.1), path 1 up to (0,
		// 3.1), path 2 down to (2.5, -3.1), and path 3 out to (5.8, 0); each path starts where the
		// previous one ends.
		Vector3[][] nodes = {
			new[] { new Vector3(-4.5f * s, 7), new Vector3(-4.2f * s, 3.2f), new Vector3(-3.2f * s, 0.3f), new Vector3(-2.5f * s, -y) },
			new[] { new Vector3(-2.5f * s, -y), new Vector3(-1.25f * s, 0), new Vector3(0, y) },
			new[] { new Vector3(0, y), new Vector3(1.25f * s, 0), new Vector3(2.5f * s, -y) },
			new[] { new Vector3(2.5f * s, -y), new Vector3(4.2f * s, -1.2f), new Vector3(5.8f * s, 0) },
		};
		for (int i = 0; i < nodes.Length; i++) {
			Vector3 end = nodes[i][nodes[i].Length - 1];
			// The target platform follows the end point: path 3 is Miniature and the others go by
			// the sign of the end y, so paths 0 and 2 give Bottom and path 1 gives Top.
			PathSettings path = MakePath(pathWay.transform, "Path" + i, i == 3 ? PlatformPosition.Miniature : end.y < 0 ? PlatformPosition.Bottom : PlatformPosition.Top, nodes[i]);
			// Only the first path of a special pathway gets the special move, but every path gets
			// the 0.3 to 0.7 window.
			path.SpectialMove = special && i == 0;
			path.SpecialStart = 0.3f;
			path.SpecialEnd = 0.7f;
			// Paths 0 to 2 get a Fall child running straight from the end point to 2.5 times its
			// y: (-2.5, -3.1) falls to (-2.5, -7.75) and (0, 3.1) rises to (0, 7.75).
			if (i < 3) MakePath(path.transform, "Fall", PlatformPosition.Miniature, end, new Vector3(end.x, end.y * 2.5f));
		}
		return pathWay;
	}

	static PathSettings MakePath(Transform parent, string name, PlatformPosition to, params Vector3[] nodes) {
		GameObject go = Make(name, parent);
		// The nodes go into the iTweenPath on the same object, which holds the path's shape;
		// PathSettings adds where it leads.
		go.AddComponent<iTweenPath>().nodes.AddRange(nodes);
		PathSettings path = go.AddComponent<PathSettings>();
		path.ToPlatform = to;
		path.RotationEnd = 1;
		return path;
	}

	static GameObject Animated(GameObject go) {
		go.AddComponent<Animator>();
		return go;
	}

	static ParticleSystem[] Dust(Transform parent, string name) {
		// Two dust systems per side, Go first and Come second.
		return new[] { Make(name + "Go", parent).AddComponent<ParticleSystem>(), Make(name + "Come", parent).AddComponent<ParticleSystem>() };
	}

	static PointSpawner MakePointSpawner(Transform parent, string name, float x) {
		PointSpawner spawner = Make(name, parent, x).AddComponent<PointSpawner>();
		// Five inactive pop-up templates, element i named Gems(i+1), each with an Animator and a
		// Points component.
		spawner.PointsAnimations = Enumerable.Range(1, 5).Select(gems => {
			GameObject popUp = Animated(Prefab("Gems" + gems));
			popUp.AddComponent<Points>();
			return popUp;
		}).ToArray();
		return spawner;
	}

	static BoxCollider2D[] MakeKillZone(Transform parent, string lane, float x) {
		// One zone above (y 4.5) and one below (y -4.5) for each lane, named lane plus Top or
		// Bottom, with the top one first in the array.
		return new[] { 4.5f, -4.5f }.Select(y => {
			GameObject zone = Make(lane + (y > 0 ? "Top" : "Bottom"), parent, x, y);
			zone.AddComponent<KillZoneColider>();
			BoxCollider2D box = zone.AddComponent<BoxCollider2D>();
			box.size = new Vector2(2, 1);
			return box;
		}).ToArray();
	}
}
