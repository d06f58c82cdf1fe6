/*
 * Singleton index over the AstronautData components on this object's direct children, keyed by
 * their name field. Lookups go by name, by order, or by a random still-locked astronaut with a
 * given cost. Unlock checks compare costs with the gem total from GameController.
 */
using UnityEngine;
using System.Collections.Generic;

public class AstronautsData : MonoBehaviour {

	public static AstronautsData instance;
	private int astronautsCount;
	private Dictionary<string, AstronautData> astronautsDict; 




	void Awake () {
		instance = this;

		// The dictionary must exist before the count is cached; both are built in Awake so other
		// scripts can query them from Start.
		CreateDictionary ();
		astronautsCount = astronautsDict.Count;
	}


	void CreateDictionary(){
		astronautsDict = new Dictionary<string, AstronautData>();

		for (int i = 0; i < transform.childCount; i++) {
			AstronautData astronaut = transform.GetChild(i).GetComponent<AstronautData>();
			// Dictionary.Add throws on a duplicate key, so two children with the same name field
			// stop the build.
			astronautsDict.Add(astronaut.name, astronaut);
		}
	}

	public int GetAstronautsCount(){
		return astronautsCount;
	}

	public AstronautData GetAstronautByName(string name){
		if (astronautsDict.ContainsKey (name)) {
			return astronautsDict[name];
		}

		// An unknown name falls back to the astronaut with order 0, which is null if no astronaut
		// has that order.
		Debug.Log ("ASTRONAUT NAME '" + name + "' NOT FOUND! RETURNING ASTRO ORDER 0");
		return GetAstronautByOrder(0);
	}

	public AstronautData GetAstronautByOrder(int orderPosition){

		// Linear scan: the first entry with a matching order is returned, so duplicate orders
		// resolve to whichever is enumerated first.
		foreach (KeyValuePair<string, AstronautData> astronautEntry  in astronautsDict) {
			if (astronautEntry.Value.order == orderPosition)
				return astronautEntry.Value;
		}
		Debug.LogWarning ("ASTRONAUT WITH THIS ORDER POSITION HAS NOT BEEN FOUND! CHECK THEM OUT"); 

		return null;
	}

	public int GetUnlockedAstronautsCount(){

		int num = 0;

		foreach (KeyValuePair<string, AstronautData> astronautEntry  in astronautsDict) {
			if (astronautEntry.Value.isUnlocked == true)
				num++;
		}
		return num;
	}

	public AstronautData GetRandomAstronautByUnlockCost(int unlockCost){

		List<AstronautData> astrosWithCost = new List<AstronautData>();

		foreach (KeyValuePair<string, AstronautData> astronautEntry in astronautsDict) {

			if (astronautEntry.Value.unlockCost == unlockCost && astronautEntry.Value.isUnlocked == false){
				astrosWithCost.Add (astronautsDict[astronautEntry.Key]);
			}
		}

		if (astrosWithCost.Count == 0) {
			Debug.Log ("No astronaut available for this cost");
			return null;
		}

		// The int overload of Random.Range excludes its maximum, so with 3 candidates the index is
		// 0, 1 or 2.
		int randomAstro = UnityEngine.Random.Range (0, astrosWithCost.Count);

		return astrosWithCost[randomAstro];
	}


	public bool CanUnlockAstronaut(){
		int currentGems = GameController.instance.GetCurrentGemAmount ();

		foreach (KeyValuePair<string, AstronautData> astro in astronautsDict) {
			// Zero-cost astronauts are skipped, so only a purchasable astronaut the player can
			// afford makes this true.
			if (!astro.Value.isUnlocked && astro.Value.unlockCost <= currentGems && astro.Value.unlockCost > 0) {
				return true;
			}
		}
		return false;
	}
}
