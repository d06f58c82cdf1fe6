/*
 * Spawns a floating points animation for a number of gems, parented to this spawner.
 */
using UnityEngine;

public class PointSpawner : MonoBehaviour {
	
	public GameObject[] PointsAnimations;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ShowGemPoints(int gems){

		if(gems == 0){
			return;
		}

		// Gems 1 to 5 pick animations 0 to 4. Any other nonzero count keeps type 0, the one-gem
		// animation.
		int type=0;
		switch(gems){
			case 1:
				type = 0;
			break;
			case 2:
				type = 1;
			break;
			case 3:
				type = 2;
			break;
			case 4:
				type = 3;
			break;
			case 5:
				type = 4;
			break;
			default:
				break;			
		}


		GameObject PointAnimation = Instantiate(PointsAnimations[type], transform.position, Quaternion.identity);
		PointAnimation.transform.parent = transform;
		
		PointAnimation.GetComponent<Points>().Show();
		
	}
}
