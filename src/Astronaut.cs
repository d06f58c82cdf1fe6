/*
 * Moves one astronaut sprite along paths taken from its pathway. SetPathWayNr picks the pathway,
 * then Start calls SetMove, which builds a speed-based DOTween path tween, a linear iTween
 * rotation and optional fades from the current PathSettings. Update counts timeToPlatform down,
 * fires the special-move triggers at fractions of the tween and switches the animator to landing
 * near arrival. A finished tween calls SwitchToKillPath, which follows the fall path or, for
 * StopAndChange paths, spins and moves on to the next path. Kill and JustKill start a death
 * animation; SlowKill, Scored and the Destroy methods tear it down and unregister it from
 * AstronautsManager.
 */
using DG.Tweening;
using System.Linq;
using UnityEngine;

public class Astronaut : MonoBehaviour {
	
	[Header ("Sounds")]
	public AudioClip[] SpawnSound;
	public AudioClip[] BounceSound;
	public AudioClip[] FlightSound;
	public AudioClip[] SpecialSound;
	public AudioClip[] DieSound;

	/// <summary>
	/// Two slots for looping flight audio: houston fills both, other types fill at most slot 0, and
	/// FadeoutLoopedSound and KillLoopedSound skip null slots.
	/// </summary>
	AudioSource[] loopedSoundAudio;

	[Header ("Settings")]
	public bool isVIP = false;
	public bool isKidVIP = false;
	public bool isChildOfVIP = false;
	public ParticleSystem KillPartice;
	public int scoreValue;
	public int gemValue;

	public ParticleSystem[] SpecialParticles;
	public int AstronautRandomType = 0;
	public bool FemaleSounds = false;

	/// <summary>
	/// Seconds left on the current path, computed as path length divided by effective speed; Update
	/// decrements it and clamps it at zero.
	/// </summary>
	public float timeToPlatform;
	public float ActualSpeed;
	public float astronaut_size;
	public int PathWayNr;
	public int PathNr;
	public string AstronautType = "regulars";
	public int RandomIdleState;
	public int State;
	public PlatformPosition goesToPlatform;
	public bool killed = false;
	public bool isOnPlatform = false;
	public bool isMovingRight = true;
	public PathSettings pathS;
	public PathWay pathWayAttached;
	public Tween pathTween;
	public Tween rotationTween;
	public Animator animator;
	public bool JustBounced = false;
	/// <summary>
	/// One-shot flags so the special start and end each fire once; nothing in this class sets them
	/// back to true.
	/// </summary>
	bool SpecialTrigerStart = true;
	bool SpecialTrigerEnd = true;
	public bool TutorialAstronaut = false;
	public GameObject VIPRedLight;
	/// <summary>
	/// Only counts down while TuftChange is true, from SwitchToKillPath on a StopAndChange path
	/// until ToNextPath; its 2.5 s default equals that sequence's 0.5 + 1 + 1 s of Invoke delays.
	/// </summary>
	public float TuftchangeTimer = 2.5f;
	bool TuftChange = false;
	public bool AlienSit = false;
	public float AlienSitTimer = 2.2f;

	// -- Basic Astro Functions --

	public virtual void Awake()
	{        
		// Parented so the particle follows the astronaut until SlowKill detaches it.
		KillPartice = Instantiate(AstronautsManager.instance.AstronautKillPartice, Vector3.zero, Quaternion.identity);
		KillPartice.transform.position = transform.position;
		KillPartice.transform.parent = transform;
		astronaut_size = transform.GetComponent<SpriteRenderer>().bounds.size.y;

		// Random.Range with ints excludes the upper bound, so RandomIdleAnimations = 3 gives 0, 1
		// or 2; AstronautType here is whatever value the field holds at Awake.
		RandomIdleState = Random.Range (0, AstronautsData.instance.GetAstronautByName (AstronautType).RandomIdleAnimations);
		animator = GetComponent<Animator> ();
		animator.SetInteger ("State", 0);
		animator.SetInteger ("RandomIdle", RandomIdleState);

		gemValue = AstronautsData.instance.GetAstronautByName (AstronautType).gemReward;
		scoreValue = AstronautsData.instance.GetAstronautByName (AstronautType).pointsReward;
	}
	/// <summary>
	/// Sets the pathway index that SetMove also reads and precomputes path, target platform and
	/// timeToPlatform; e.g. length 10, speed 2, game speed 1.5, velocityFactor 1 gives 10 / 3 ≈
	/// 3.33 s.
	/// </summary>
	public void SetPathWayNr(int pathWay)
	{
		PathWayNr = pathWay;
	
		pathWayAttached = GamePathManager.instance.AstronautAllPathWays (AstronautType) [PathWayNr];
		pathS = pathWayAttached.GetPath (PathNr);
		timeToPlatform = pathS.GetLength () / (AstronautsData.instance.GetAstronautByName(AstronautType).speed * GameplayManager.instance.GetGameSpeed()*pathS.velocityFactor);
		goesToPlatform = pathS.ToPlatform;
	}

	public virtual void Start()
	{
		// Starts on the normal path for the current PathNr and snaps to its first node.
		SetMove (false, true);

		// Non-regular types join Specials; Scored, DestroyAstronaut and JustDestroyAstronaut
		// remove them again.
		if (AstronautType!="regulars")
			AstronautsManager.instance.Specials.Add (this);
		

		if (isVIP) 
		{
			GameplayManager.instance.ShowVipEffect ();

			VIPRedLight = Instantiate (GameplayManager.instance.VIPRedLightPrefab, Vector3.zero, Quaternion.identity);
            
			VIPRedLight.transform.position = transform.position;
			VIPRedLight.transform.parent = transform;
			// Resetting the opposite trigger first stops a queued EndAllarm from firing after
			// StartAllarm; the same pairing is used at each alarm switch below.
			VIPRedLight.GetComponent<Animator> ().ResetTrigger ("EndAllarm");
			VIPRedLight.GetComponent<Animator> ().SetTrigger ("StartAllarm");
		}
			
		//Sounds
		loopedSoundAudio = new AudioSource[2];
		// houston plays both of its first two flight clips; other types pick one random clip if
		// any exist.
		if (AstronautType == "houston") {
			loopedSoundAudio[0] = AudioController.instance.PlayClip (FlightSound [0], 1f, 1f, true);
			loopedSoundAudio[1] = AudioController.instance.PlayClip (FlightSound [1], 1f, 1f, true);
		}
		else if (FlightSound.GetLength (0) != 0) {
			loopedSoundAudio[0] = AudioController.instance.PlayClip (FlightSound [Random.Range (0, FlightSound.GetLength (0))], 1f, 1f, true);
			loopedSoundAudio[1] = null;
		}
		

		if (SpawnSound.GetLength (0) != 0)
			AudioController.instance.PlayClip (SpawnSound [Random.Range (0, SpawnSound.GetLength (0))]);

		if (AstronautType == "clown") 
		{
			foreach (ParticleSystem pc in SpecialParticles) {
				pc.Play ();
			}
		}
	}

	public void SetMoveDirection(bool right)
	{
		isMovingRight = right;
	}

	public virtual void Update()
	{
		timeToPlatform -= Time.deltaTime;
		if (timeToPlatform < 0)
			timeToPlatform = 0.0f;
		if (TuftChange)
			TuftchangeTimer -= Time.deltaTime;
		//rotate during flight
		if (pathS.SpectialMove) 
		{
			//special start
			if (SpecialTrigerStart && pathTween.ElapsedPercentage () >= pathS.SpecialStart) 
			{
				if (isVIP) {
					VIPRedLight.GetComponent<Animator> ().ResetTrigger ("StartAllarm");
					VIPRedLight.GetComponent<Animator> ().SetTrigger ("EndAllarm");
				}

				// The flag is cleared before the effects so this block runs once even though
				// ElapsedPercentage stays past SpecialStart.
				SpecialTrigerStart = false;
				animator.SetTrigger ("SpecialStart");
				PlaySpecial ();

				if (AstronautType == "jetman") {
					foreach (ParticleSystem pc in SpecialParticles) {
						pc.Play ();
					}
					// iTween RotateBy amounts are fractions of a full turn, so -0.5 is a half turn
					// over 0.2 s; the matching call at SpecialEnd completes the full turn.
					iTween.RotateBy (this.gameObject, iTween.Hash ("amount", new Vector3 (0, 0, -.5f), "time", 0.2f, "EaseType", "linear"));
				}
			}
			//special end
			if (SpecialTrigerEnd && pathTween.ElapsedPercentage () >= pathS.SpecialEnd) 
			{
				// At the end jetman turns the second half and stops its particles; every other
				// type replays its special sound instead.
				SpecialTrigerEnd = false;
				animator.SetTrigger ("SpecialEnd");
				if (isVIP) {
					VIPRedLight.GetComponent<Animator> ().ResetTrigger ("EndAllarm");
					VIPRedLight.GetComponent<Animator> ().SetTrigger ("StartAllarm");
				}

				if (AstronautType == "jetman") {
					iTween.RotateBy (this.gameObject, iTween.Hash ("amount", new Vector3 (0, 0, -.5f), "time", 0.2f, "EaseType", "linear"));

					foreach (ParticleSystem pc in SpecialParticles) {
						pc.Stop ();
					}
				}
				else
					PlaySpecial ();

				
			}

		}
		//land and placed on platform switch
		if (!killed && timeToPlatform <= 0.164f && goesToPlatform != PlatformPosition.Miniature) {			
			// Runs on every frame within the last 0.164 s, so ToIdle is queued again each frame;
			// Miniature paths never enter this landing state.
			animator.SetInteger ("State", 1);
			Invoke ("ToIdle", 0.34f);
		}

		astronaut_size = transform.GetComponent<SpriteRenderer>().bounds.size.y;

	}

	// -- Astronaut Functions --

	public void ToIdle()
	{
		// A ToIdle queued before death must not overwrite the death state 2.
		if (killed)
			return;
		animator.SetInteger ("State", 0);
		animator.SetInteger ("RandomIdle", RandomIdleState);
	}


	public virtual void Bounce()
	{
		// Further bounces are ignored for 0.5 s until CanBounceAgain clears the flag.
		if (JustBounced)
			return;

		JustBounced = true;
		Invoke ("CanBounceAgain", .5f);

		// The running tween is dropped and the next path index starts from its first node.
		pathTween.Kill ();
		PathNr++;
		SetMove (false, true);

		animator.SetInteger ("State", 4);
		if (BounceSound.GetLength (0) != 0)
			AudioController.instance.PlayClip (BounceSound [Random.Range (0, BounceSound.GetLength (0))]);
	}
	public void CanBounceAgain()
	{
		JustBounced = false;
	}

	public void SwitchToKillPath()
	{

		// StopAndChange paths tilt a full turn over 0.5 s, then FastRotate, ChangeAnim after 1 s
		// and ToNextPath after another 1 s; this branch is taken before the killed check.
		if (pathS.StopAndChange) 
		{
			iTween.RotateBy(this.gameObject, iTween.Hash("amount",new Vector3(0,0,1), "time", 0.5f, "EaseType", "easeInExpo"));
			TuftChange = true;
			Invoke ("FastRotate", 0.5f);
			return;
		}
		if (killed)
			return;
		// Otherwise the astronaut drops onto the fall path for the same PathNr.
		pathTween.Kill ();
		SetMove (true, true);
	}

	public void FastRotate(){
		// looptype loop repeats a full turn every 0.2 s.
		iTween.RotateBy (this.gameObject, iTween.Hash ("amount", new Vector3 (0, 0, 1), "time", 0.2f, "looptype", "loop", "EaseType", "linear"));
		Invoke ("ChangeAnim", 1.0f);
	}

	public void ChangeAnim(){
		animator.SetTrigger ("Change");
		Invoke ("ToNextPath", 1.0f);
	}

	public void ToNextPath(){
		if (TuftChange) 
		{
			TuftChange = false;
		}
		// Advances to the next normal path and restarts movement from its first node.
		PathNr++;
		SetMove (false,true);
	}

	/// <summary>
	/// fall = false uses GetPath and the chosen speed curve; fall = true uses GetFallPath with
	/// FallPathCurve, and returns before changing anything if the current path has no child
	/// transforms.
	/// </summary>
	public virtual void SetMove(bool fall, bool immediateMove)
	{
		if (!fall) {
			pathWayAttached = GamePathManager.instance.AstronautAllPathWays (AstronautType) [PathWayNr];
			pathS = pathWayAttached.GetPath (PathNr);
		} else {
			pathWayAttached = GamePathManager.instance.AstronautAllPathWays (AstronautType) [PathWayNr];
			if (pathS.transform.childCount < 1)
				return;
			pathS = pathWayAttached.GetFallPath (PathNr);
		}
		
		goesToPlatform = pathS.ToPlatform;

		//slomo special path work
		if (AstronautType == "slomo" && goesToPlatform != PlatformPosition.Miniature) {
			PlaySpecial ();
		}

		// Without immediateMove the DOPath tween starts from wherever the astronaut already is.
		if (immediateMove)
		transform.localPosition = pathS.Path.nodes.ToArray () [0];

		//Curve speed setting
		AnimationCurve AC;
		float rotSpeedMod;

		// A CurveSpeedMove component always supplies the rotation end factor, and supplies the
		// ease curve except on Miniature paths.
		if (GetComponent<CurveSpeedMove>() != null)
		{
			rotSpeedMod = GetComponent<CurveSpeedMove> ().AllRotateEnd;
			if (goesToPlatform != PlatformPosition.Miniature) 
			{
				AC = GetComponent<CurveSpeedMove> ().SpeedCurve;
			}
			else 
			{
				AC = pathS.SpeedCurve;
			}
		}
		else 
		{
			AC = pathS.SpeedCurve;
			rotSpeedMod = pathS.RotationEnd;
		}


		TweenParams tp = new TweenParams();
		if (!fall)
			tp.SetEase(AC);
		else 
			tp.SetEase (GamePathManager.instance.FallPathCurve);
		
		// ActualSpeed is in units per second because of SetSpeedBased; DOPath gets a CatmullRom
		// path with resolution 10.
		ActualSpeed = (AstronautsData.instance.GetAstronautByName (AstronautType).speed * GameplayManager.instance.GetGameSpeed()*pathS.velocityFactor);
		pathTween = transform.DOPath (pathS.Path.nodes.ToArray (), ActualSpeed, PathType.CatmullRom, PathMode.Full3D, 10).SetAs (tp).SetSpeedBased();
		// Every completed path, normal or fall, ends in SwitchToKillPath.
		pathTween.OnComplete (()=> SwitchToKillPath());

		timeToPlatform = pathS.GetLength () / (AstronautsData.instance.GetAstronautByName(AstronautType).speed  * GameplayManager.instance.GetGameSpeed()*pathS.velocityFactor);
		//Change opacity
		if (pathS.ChangeOpacity) {
			// Alpha falls to 0.1 over the first 20% of the path and returns to 1 over 10% starting
			// at 60%; with timeToPlatform = 5, fade out covers 0–1 s and fade in 3–3.5 s, and the
			// special plays at 0 s and again at 3 s.
			DOTween.ToAlpha (() => GetComponent<SpriteRenderer> ().color,
				x => GetComponent<SpriteRenderer> ().color = x, .1f, timeToPlatform * .2f).SetEase (GetComponent<ChangeOpacity> ().OpacityCurve);
			DOTween.ToAlpha (() => GetComponent<SpriteRenderer> ().color,
				x => GetComponent<SpriteRenderer> ().color = x, 1f, timeToPlatform * .1f).SetEase (GetComponent<ChangeOpacity> ().OpacityCurve).SetDelay (timeToPlatform * .6f);


			if (isVIP) {
				VIPRedLight.GetComponent<Animator> ().ResetTrigger ("StartAllarm");
				VIPRedLight.GetComponent<Animator> ().SetTrigger ("EndAllarm");
			}

			PlaySpecial ();
			Invoke ("PlaySpecial", timeToPlatform * .6f);
		}

		//Rotation
		iTween.RotateBy (this.gameObject, iTween.Hash ("amount", new Vector3 (0, 0, pathS.RotationAmmount), "time", (timeToPlatform*rotSpeedMod)-pathS.RotationStart, "delay", pathS.RotationStart, "EaseType", "linear"));
	}


	/// <summary>
	/// teleport also triggers the shared teleport effect; the special sound is a random pick if any
	/// clip exists.
	/// </summary>
	public void PlaySpecial()
	{
		if (AstronautType == "teleport") {
			GameplayManager.instance.TeleportEffect.GetComponent<Animator> ().SetTrigger ("Show");
		}
		if (SpecialSound.GetLength (0) != 0)
			AudioController.instance.PlayClip (SpecialSound [Random.Range (0, SpecialSound.GetLength (0))]);
	}

	public bool IsMovingRight()
	{
		if (isMovingRight)
			return true;
		
		return false;
	}
		
	/// <summary>
	/// Same death animation as Kill but without a sound; the path tween keeps running until
	/// SlowKill kills it 0.4 s later. Scale shrinks to zero and a 180° world-axis spin run over 1
	/// s.
	/// </summary>
	public void JustKill()
	{
		killed = true;
		animator.SetInteger ("State", 2);
		Invoke ("SlowKill", 0.4f);
		transform.DOScale (0, 1).SetEase (Ease.InBack);
		transform.DORotate (new Vector3 (0, 0, 180), 1, RotateMode.WorldAxisAdd).SetEase (Ease.InBack);
	}

	



	public void Kill()
	{	
		killed = true;
		animator.SetInteger ("State", 2);
		Invoke ("SlowKill", 0.4f);
		// The tween is stopped at once only when y is outside -4..4; otherwise movement continues
		// until SlowKill.
		if (transform.position.y > 4f || transform.position.y < -4f)
			pathTween.Kill ();
		transform.DOScale (0, 1).SetEase (Ease.InBack);
		transform.DORotate (new Vector3 (0, 0, 180), 1, RotateMode.WorldAxisAdd).SetEase (Ease.InBack);

		// Random.Range(0, 2) picks clip 0 or 1 for female voices and (2, 4) picks 2 or 3, so
		// regulars rely on four die clips.
		if (AstronautType == "regulars") {
			if (FemaleSounds)
				AudioController.instance.PlayClip (DieSound [Random.Range (0, 2)]);
			else
				AudioController.instance.PlayClip (DieSound [Random.Range (2, 4)]);
		}
		else if (DieSound.GetLength (0) != 0)
			AudioController.instance.PlayClip (DieSound [Random.Range (0, DieSound.GetLength (0))]);

	}


	public void SlowKill()
	{
		// Detached so it no longer inherits the shrinking scale and spin before playing.
		KillPartice.transform.parent = null;
		KillPartice.Play ();
		pathTween.Kill ();

		FadeoutLoopedSound ();

		// Tutorial astronauts tear themselves down after 2 s, which also calls TryAgainTutorial.
		if (TutorialAstronaut)
			Invoke ("DestroyAstronaut", 2f);
	}

	public void FadeoutLoopedSound(){
		foreach (AudioSource loopedSound in loopedSoundAudio) 
		{
			if (loopedSound != null) {
				// With From() the volume tweens from its current value down to 0 over 2 s;
				// KillLoopedSound stops the sources at 1.2 s, before the fade completes.
				DOTween.To(()=> 0.0f, (i) => loopedSound.volume = i, loopedSound.volume, 2f).From();
			}
		}
		Invoke ("KillLoopedSound",1.2f);
	}
	void KillLoopedSound()
	{
		foreach (AudioSource loopedSound in loopedSoundAudio) 
		{
			if (loopedSound != null) {
				loopedSound.Stop ();
			}
		}
	}

	/// <summary>
	/// Unregisters the astronaut but leaves it alive; DestroyScored removes the objects.
	/// </summary>
	public virtual void Scored()
	{
		if (AstronautType!="regulars")				
			AstronautsManager.instance.Specials.Remove (this);
		// Normal time scale is restored when a skully leaves while SkullyOnStage is zero or less.
		if (AstronautType == "skully" && AstronautsManager.instance.SkullyOnStage <= 0) {
			Time.timeScale = 1.0f;
			GameplayManager.instance.GameTimeScale = 1.0f;
		}
		AstronautsManager.instance.AllAstronauts.Remove (this);
		if (isVIP && VIPRedLight) {
			Destroy (VIPRedLight);
		}
	}
	/// <summary>
	/// Destroys the special particles, the detached kill particle and the astronaut, and kills the
	/// path tween.
	/// </summary>
	public virtual void DestroyScored()
	{
		foreach (ParticleSystem pc in SpecialParticles) {
			Destroy (pc.gameObject);
		}
		pathTween.Kill ();
		Destroy (KillPartice.gameObject);
		Destroy (gameObject);
	}

	/// <summary>
	/// Fades the looped sound and resets VIP effects without destroying the object; kids reset only
	/// when isKidVIP and VIP is enabled, other VIPs always.
	/// </summary>
	public virtual void DestroyVIP()
	{
		FadeoutLoopedSound ();
		if (AstronautType == "skully" && AstronautsManager.instance.SkullyOnStage <= 0) {
			Time.timeScale = 1.0f;
			GameplayManager.instance.GameTimeScale = 1.0f;
		}

		if (AstronautType == "kids" && isKidVIP && GameplayManager.instance.isVipEnabled) {
			GameplayManager.instance.HideVipEffect ();
			GameController.instance.uiGameplay.ResetVIP ();
		}
		if (isVIP && AstronautType != "kids") {
			GameplayManager.instance.HideVipEffect ();
			GameController.instance.uiGameplay.ResetVIP ();
		}

	}
	/// <summary>
	/// Full teardown: tutorial retry, removal from both lists, then destruction of the red light,
	/// particles and the astronaut.
	/// </summary>
	public virtual void DestroyAstronaut()
	{
		if (AstronautType == "skully" && AstronautsManager.instance.SkullyOnStage <= 0) {
			Time.timeScale = 1.0f;
			GameplayManager.instance.GameTimeScale = 1.0f;
		}
		if (isVIP) {
			GameplayManager.instance.HideVipEffect ();
		}
		if (TutorialAstronaut)
			TutorialManager.instance.TryAgainTutorial (AstronautType, PathWayNr);

		if (AstronautType != "regulars")	AstronautsManager.instance.Specials.Remove (this);
		AstronautsManager.instance.AllAstronauts.Remove (this);

		if (isVIP && VIPRedLight) {
			Destroy (VIPRedLight);
		}
		foreach (ParticleSystem pc in SpecialParticles) {
			Destroy (pc.gameObject);
		}
		pathTween.Kill ();
		Destroy (KillPartice.gameObject);
		Destroy (gameObject);
	}
	/// <summary>
	/// Stops looped sound at once instead of fading it and unregisters from Specials before
	/// destroying everything.
	/// </summary>
	public virtual void JustDestroyAstronaut()
	{
		if (AstronautType == "skully" && AstronautsManager.instance.SkullyOnStage <= 0) {
			Time.timeScale = 1.0f;
			GameplayManager.instance.GameTimeScale = 1.0f;
		}
		KillLoopedSound ();
		if (AstronautType != "regulars") {
			AstronautsManager.instance.Specials.Remove (this);
		}
		if (isVIP && VIPRedLight) {
			Destroy (VIPRedLight);
		}
		foreach (ParticleSystem pc in SpecialParticles) {
			Destroy (pc.gameObject);
		}
		pathTween.Kill ();
		Destroy (KillPartice.gameObject);
		Destroy (gameObject);
	}
}
