/*
 * Holds the run's difficulty, play time, score and VIP state, and drives the alarm,
 * dark-background and dust effects. Difficulty is the gems collected as a fraction of
 * gemsToMaxDifficulty, clamped to 0..1. Three curves turn that fraction into maximum speed,
 * astronaut count and time bucket, and each result is cached in an Actual field. Reset copies the
 * run's values into the revive fields before zeroing them, and ReviveReset copies them back, so
 * Reset must run before a revive. Other managers reach it through the static instance, which
 * persists across scenes.
 */
using UnityEngine;

public class GameplayManager : MonoBehaviour {
	public static GameplayManager instance;
	public int ActualMaxAstros;
	public float ActualMaxSpeed;
	public float ActualMaxTimebucket;
	[Header("Difficulty level")]
	public int gemsToMaxDifficulty;
	public AnimationCurve MaxAstronautsOnSceneCurve;
	public float GameTimeScale = 1.0f;

	[SerializeField] public AnimationCurve Timebucket;
	[SerializeField] public AnimationCurve AstronautsSpeedCurve;
	
	public int MaxAstronautsOnScreen = 10;
	public int MaxSpecialsOnScreen = 10;

	public int GemsInGameplay;
	public int reviveGemsInGameplay;
	public float VipProgress;
	public float reviveVipProgress;
	public int VIPsTransfered;
	public int reciveVIPsTransfered;
	public float reviveMaxVipBar;
 	public float playTime;
	public float revivePlayTime;
	public bool GameplayStarted;
	private bool VIPEffectEnabled;
	public bool isVipEnabled;
	public bool GameOver;

	public float minVelocity = 1f;
	public float maxVelocity = 1.5f;

	[Header("Points system")]
	public PointSpawner pointsLeft;
	public PointSpawner pointsRight;
	
	public int points;
	
	public AudioClip GemsSound;
	public AudioClip PointsSound;
	public AudioClip VIPBonusSound;
	public AudioClip AlarmSound;

	public GameObject AlarmLeft;
	public GameObject AlarmRight;
	public GameObject VIPRedLightPrefab;
	public ParticleSystem[] DustLeft;
	public ParticleSystem[] DustRight;
	public bool isRedDust;
	public GameObject DarkBckgroundEffect;
	public GameObject SkullyEffect;
	public GameObject TeleportEffect;

	void Awake() {
		if (instance == null) {	
			instance = this;
			DontDestroyOnLoad(gameObject);
		}else{
			Destroy(gameObject);
		}
		
	}

	
	// Use this for initialization
	void Start () {
			
	}
	
	/// <summary>
	/// Example: 30 gems with gemsToMaxDifficulty 60 gives 0.5, which is evaluated on
	/// AstronautsSpeedCurve. Gems past the threshold stay at 1.
	/// </summary>
	public float GetGameSpeed() {
		float s = 1f * GemsInGameplay / gemsToMaxDifficulty;
		ActualMaxSpeed = AstronautsSpeedCurve.Evaluate(Mathf.Clamp(s,0,1));
		return ActualMaxSpeed;
	}

	/// <summary>
	/// The curve value scales MaxAstronautsOnScreen, and 2 is added before flooring. With 10 on
	/// screen and a curve value of 0.55, 5.5 + 2 = 7.5 floors to 7.
	/// </summary>
	public int getMaxAstronauts() {
		float s = 1f * GemsInGameplay / gemsToMaxDifficulty;
		float astrosFl = MaxAstronautsOnScreen * MaxAstronautsOnSceneCurve.Evaluate(Mathf.Clamp(s,0,1)) + 2;
		ActualMaxAstros = Mathf.FloorToInt(astrosFl);
		return ActualMaxAstros;
	}

	public float getTimebucket() {
		float s = 1f * GemsInGameplay / gemsToMaxDifficulty;
		ActualMaxTimebucket = Timebucket.Evaluate(Mathf.Clamp(s,0,1));
		return ActualMaxTimebucket;
	}

	public void Reset() {
		AstronautSpawner.instance.Reset();
		// The snapshot comes first, because the zeroing below would otherwise leave nothing for
		// ReviveReset to restore.
		reviveGemsInGameplay = GemsInGameplay;
		revivePlayTime = playTime;
		reviveVipProgress = VipProgress;
		reciveVIPsTransfered = VIPsTransfered;
		reviveMaxVipBar = GameController.instance.uiGameplay.GetMaxVIPBar();


		playTime = 0;
		GemsInGameplay = 0;
		VipProgress = 0;
		HideVipEffect();
		GameController.instance.uiGameplay.ResetNewGame();
		GameController.instance.uiGameplay.ResetVIP();
	}

	public void ReviveReset() {
		AstronautSpawner.instance.Reset();
		HideVipEffect();
		GemsInGameplay = reviveGemsInGameplay;
		playTime = revivePlayTime;
		VipProgress = reviveVipProgress;
		VIPsTransfered = reciveVIPsTransfered;
		GameController.instance.uiGameplay.SetMaxVIPBar(reviveMaxVipBar);
		// The bar maximum is set before the saved progress is added back to it.
		GameController.instance.uiGameplay.AddVIPprogress(VipProgress);
	}

	
	/// <summary>
	/// Play time only accumulates while the game is started and no tutorial is active, so tutorial
	/// time never counts toward the run.
	/// </summary>
	void Update () {
		
		if (!GameController.instance.isGameStarted || TutorialManager.instance.ActivatedTutorial)
			return;
		
		playTime += Time.deltaTime;
	}

	public void StartGameplay() {
		// Time.timeScale is forced back to 1 in case it was changed before the run starts.
		Time.timeScale = 1;
		GameplayStarted = true;
		GameController.instance.isGameStarted = true;
		TutorialManager.instance.StartTutorial();
		instance.GameOver = false;
	}

	
	public bool isGameplayStarted() {
		return GameplayStarted;
	}

	public void SetVIPEffect() {
		
	}

	public void ShowVipEffect() {
		isVipEnabled = true;
		// Each opposite trigger is cleared before the new one is set, because an Animator trigger
		// stays set until it is consumed. A leftover EndAllarm could end the alarm right after it
		// starts.
		AlarmLeft.GetComponent<Animator>().ResetTrigger("EndAllarm");
		AlarmRight.GetComponent<Animator>().ResetTrigger("EndAllarm");
		AlarmLeft.GetComponent<Animator>().SetTrigger("StartAllarm");
		AlarmRight.GetComponent<Animator>().SetTrigger("StartAllarm");
		ShowDarkEffect();
		AudioController.instance.PlayClip(AlarmSound, 1.0f, 1.0f, false);
	}

	public void HideVipEffect() {
		GameController.instance.uiGameplay.ResetVIP();
		// Hiding the effect also empties the VIP progress, both in this field and in the UI.
		VipProgress = 0;
		isVipEnabled = false;	
		AlarmLeft.GetComponent<Animator>().ResetTrigger("StartAllarm");
		AlarmRight.GetComponent<Animator>().ResetTrigger("StartAllarm");
		AlarmLeft.GetComponent<Animator>().SetTrigger("EndAllarm");
		AlarmRight.GetComponent<Animator>().SetTrigger("EndAllarm");
		HideDarkEffect();
	}

	public void ShowDarkEffect() {
		DarkBckgroundEffect.GetComponent<Animator>().ResetTrigger("HideDark");
		DarkBckgroundEffect.GetComponent<Animator>().SetTrigger("ShowDark");
	}

	
	public void HideDarkEffect() {
		DarkBckgroundEffect.GetComponent<Animator>().ResetTrigger("ShowDark");
		DarkBckgroundEffect.GetComponent<Animator>().SetTrigger("HideDark");
	}
	
	/// <summary>
	/// Plays the dust effect.
	/// </summary>
	/// <param name="RightDirection">If set to <c>true</c> right.</param>
	/// <param name="ParticleType">Particle type. 0 is where you have to go, 1 is where you come from</param>
	public void PlayDustEffect(bool RightDirection, int ParticleType) {
		// Only one emitter of the pair plays at a time, and any ParticleType other than 0 is
		// treated as 1. Each dust array needs at least two entries.
		if (RightDirection) {
			
			if (ParticleType == 0) {
				DustRight[1].Stop();
				DustRight[0].Play();	
			} else {
				DustRight[1].Play();
				DustRight[0].Stop();
			}

		} else {

			if (ParticleType == 0) {
				DustLeft[1].Stop();
				DustLeft[0].Play();	
			} else {
				DustLeft[1].Play();
				DustLeft[0].Stop();
			}
	

		}
	}

	public void StopDustEffect(bool RightDirection) {
		if (RightDirection) {

			DustRight[0].Stop();
			DustRight[1].Stop();

		} else {
			
			DustLeft[0].Stop();
			DustLeft[1].Stop();

		}
	}
	
}
