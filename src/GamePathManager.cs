/*
 * Keeps one persistent set of path-way lists, filled in the inspector, and hands each astronaut
 * type the list it should travel on. The first instance to wake becomes the shared instance and
 * survives scene loads, and any later copy destroys itself. Callers pass the astronaut's type name
 * and get back a list of PathWay objects.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class GamePathManager : MonoBehaviour {

	public static GamePathManager instance;
	public List<PathWay> AllPathWays;
	public List<PathWay> EngineerPathWays;
	public List<PathWay> AlienPathWays;
	public List<PathWay> JetManPathWays;
	public List<PathWay> GeneralPathWays;
	public List<PathWay> SleepyPathWays;
	public List<PathWay> CarnivorePathWays;
	public List<PathWay> TeleportPathWays;
	public List<PathWay> TuftPathWays;
	public List<PathWay> RobotPathWays;
	public List<PathWay> LaikaPathWays;
	public List<PathWay> ClownPathWays;
	public List<PathWay> KidsPathWays;

	[SerializeField] public AnimationCurve FallPathCurve = AnimationCurve.Linear(0,0,1,1);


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
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Matching is exact and case-sensitive. "regulars", "slomo", "houston", "skully" and any
	/// unlisted name all share AllPathWays, so a new type only needs a case here if it gets its own
	/// list.
	/// </summary>
	public List<PathWay> AstronautAllPathWays(string AstronautName){
		switch (AstronautName) {
			case "regulars":
				return AllPathWays;

			case "slomo":
				return AllPathWays;
			case "engineer":
				return EngineerPathWays;

			case "alien":
				return AlienPathWays;

			case "jetman":
				return JetManPathWays;

			case "houston":
				return AllPathWays;
				

			case "general":
				return GeneralPathWays;

			case "sleepy":
				return SleepyPathWays;

			case "clown":
				return ClownPathWays;


			case "robot":
				return RobotPathWays;

			case "laika":
				return LaikaPathWays;
				
			case "skully":
				return AllPathWays;

			case "carnivore":
				return CarnivorePathWays;

			case "teleport":
				return TeleportPathWays;
				
			case "tuft":
				return TuftPathWays;
				
			case "kids":
				return KidsPathWays;

			default:
				return AllPathWays;


		}
	}

}
