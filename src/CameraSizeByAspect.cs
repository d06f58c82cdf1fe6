/*
 * Sets a larger orthographic size on cameras whose aspect is about 4:3.
 */
using UnityEngine;

public class CameraSizeByAspect : MonoBehaviour {

	private Camera cam;



	void Start () {
		cam = GetComponent<Camera> ();

		CheckAspectRatio ();
	}

	void CheckAspectRatio(){

		// The narrow window around 1.333 matches a 4:3 display.
		if (cam.aspect > 1.33f && cam.aspect < 1.34f) {
			cam.orthographicSize = 5.5f;
		}
	}





}
