/*
 * Switches the left, center and right kill zone colliders so only the columns not covered by the
 * platforms can kill astronauts. Platforms calls UpdateCollisions with its new position string
 * each time it moves.
 */
using UnityEngine;

public class KillZones : MonoBehaviour {
		
	public BoxCollider2D[] KillZoneLeft;
	public BoxCollider2D[] KillZoneCenter;
	public BoxCollider2D[] KillZoneRight;

	public static KillZones instance;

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
		//init
		KillZoneCenter[0].enabled = false;
		// The platforms start in the center, so the center zones begin disabled.
		KillZoneCenter[1].enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Each column has two colliders. The pair under the platform is disabled while the other two
	/// pairs are enabled, and an unknown string leaves every collider as it was.
	/// </summary>
	public void UpdateCollisions(string PlatformPosition) {
		switch (PlatformPosition) {
			case "left":
				KillZoneLeft[0].enabled = false;
				KillZoneLeft[1].enabled = false;
				KillZoneCenter[0].enabled = true;
				KillZoneCenter[1].enabled = true;
				KillZoneRight[0].enabled = true;
				KillZoneRight[1].enabled = true;
				break;
			case "center":
				KillZoneLeft[0].enabled = true;
				KillZoneLeft[1].enabled = true;
				KillZoneCenter[0].enabled = false;
				KillZoneCenter[1].enabled = false;
				KillZoneRight[0].enabled = true;
				KillZoneRight[1].enabled = true;
				break;
			case "right":
				KillZoneLeft[0].enabled = true;
				KillZoneLeft[1].enabled = true;
				KillZoneCenter[0].enabled = true;
				KillZoneCenter[1].enabled = true;
				KillZoneRight[0].enabled = false;
				KillZoneRight[1].enabled = false;
				break;
			
			default:
				break;
		}
	}
}
