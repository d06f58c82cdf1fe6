using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the astronauts on stage: all of them, and the specials (any type but "regulars").
/// </summary>
public class AstronautsManager : MonoBehaviour {

	public static AstronautsManager instance;

	public ParticleSystem AstronautKillPartice;
	public List<Astronaut> AllAstronauts;
	public List<Astronaut> Specials;
	public int SkullyOnStage;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Called when a run is lost. AllAstronauts is left to AstronautSpawner.Reset.
	/// </summary>
	public void ResetAstronautManager() {
		Specials.Clear();
		SkullyOnStage = 0;
	}
}
