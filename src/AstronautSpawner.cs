/*
 * Runs only while gameplay is live, not over and not in the tutorial: Update adds frame time and,
 * each time the total reaches the time bucket, restarts it and spawns one astronaut if the stage
 * is below its cap. Spawn copies the type's prefab at the first node of path 0 of the chosen
 * pathway, sets its path state and direction, and adds it to AstronautsManager.AllAstronauts;
 * Reset destroys them all.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns a random unlocked astronaut on a random pathway of its kind after each time bucket.
/// </summary>
public class AstronautSpawner : MonoBehaviour {

	public static AstronautSpawner instance;

	float timer;

	void Awake() {
		instance = this;
	}

	void Update() {
		if (!GameplayManager.instance.isGameplayStarted() || GameplayManager.instance.GameOver || TutorialManager.instance.ActivatedTutorial)
			return;

		timer += Time.deltaTime;
		if (timer < GameplayManager.instance.getTimebucket())
			return;

		// The timer restarts even when the stage is full, so the next try waits a whole bucket:
		// with a 2.5 s bucket and a full stage, nothing spawns for another 2.5 s.
		timer = 0;
		if (AstronautsManager.instance.AllAstronauts.Count < GameplayManager.instance.getMaxAstronauts())
			SpawnRandom();
	}

	/// <summary>
	/// Specials are candidates only while fewer than MaxSpecialsOnScreen are on stage.
	/// </summary>
	void SpawnRandom() {
		List<AstronautData> candidates = new List<AstronautData>();

		for (int i = 0; i < AstronautsData.instance.GetAstronautsCount(); i++) {
			AstronautData astronaut = AstronautsData.instance.GetAstronautByOrder(i);
			if (!astronaut.isUnlocked || GamePathManager.instance.AstronautAllPathWays(astronaut.name).Count == 0)
				continue;
			if (astronaut.name == "regulars" || AstronautsManager.instance.Specials.Count < GameplayManager.instance.MaxSpecialsOnScreen)
				candidates.Add(astronaut);
		}

		string type = candidates[Random.Range(0, candidates.Count)].name;
		Spawn(type, Random.Range(0, GamePathManager.instance.AstronautAllPathWays(type).Count));
	}

	public Astronaut Spawn(string astronautType, int pathWayNr) {
		PathWay pathWay = GamePathManager.instance.AstronautAllPathWays(astronautType)[pathWayNr];
		GameObject go = Instantiate(AstronautsData.instance.GetAstronautByName(astronautType).astronautPrefabs, pathWay.GetPath(0).Path.nodes[0], Quaternion.identity);

		Astronaut astronaut = go.GetComponent<Astronaut>();
		astronaut.PathNr = 0;
		astronaut.SetPathWayNr(pathWayNr);
		astronaut.SetMoveDirection(pathWay.isMovingRight);
		AstronautsManager.instance.AllAstronauts.Add(astronaut);
		return astronaut;
	}

	public void Reset() {
		foreach (Astronaut astronaut in AstronautsManager.instance.AllAstronauts)
			astronaut.JustDestroyAstronaut();
		AstronautsManager.instance.AllAstronauts.Clear();
		timer = 0;
	}
}
