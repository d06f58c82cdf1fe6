/*
 * Moves the platform pair between three columns and keeps the kill zones in step. MoveLeft and
 * MoveRight play a sound, advance the tutorial if it waits for that button, and step one column,
 * staying put at either edge. SetPosition is the one path that updates both the kill zones and the
 * parent's x position. The class also runs the intro and outro tweens, flags destroy animations,
 * and persists as a shared instance across scenes.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class Platforms : MonoBehaviour {

	public static Platforms instance;
	public string currentPosition = "center";
	public AudioClip MPlatformMoveSound;
	
	/// <summary>
	/// The left and right columns sit at x of minus and plus this distance.
	/// </summary>
	private float moveDistance = 2.5f;
	public Platform[] platforms;
	private Tweener moveTweenUp;
	private Tweener moveTweenDwon;
	

	void Awake() {
		if (instance == null) {	
			instance = this;
			DontDestroyOnLoad(gameObject);
		}else{
			Destroy(gameObject);
		}
		
		
	}
	
	public void SetDestroyEffect(bool Top) {
		if (Top) {
			// Index 0 is the top platform and 1 the bottom, as AssignPlatforms takes them from the
			// first two children of the first child.
			platforms[0].GetComponent<Animator>().SetBool("Destroy", true);
		} else {
			platforms[1].GetComponent<Animator>().SetBool("Destroy", true);
		}
	}
	
	public void ClearDestroyEffect(bool Top) {
		if (Top) {
			platforms[0].GetComponent<Animator>().SetBool("Destroy", false);
		} else {
			platforms[1].GetComponent<Animator>().SetBool("Destroy", false);
		}
	}
	
	public void MoveLeft() {
		
		AudioController.instance.PlayClip(MPlatformMoveSound, 1.0f, 1.0f, false);

		// The tutorial step advances before the move is applied.
		if (TutorialManager.instance.ActivatedTutorial && TutorialManager.instance.WaitForLeftButton) {
			TutorialManager.instance.NextTutorialStep();
		}
		
		switch (currentPosition) {
			case "left":
				// At the left edge the position is reapplied rather than skipped, so the kill
				// zones are set again.
				SetPosition("left");
				break;
			case "center":
				SetPosition("left");
				break;
			case "right":
				SetPosition("center");
				break;				
			case "default":
				Debug.Log("SOMETHING WENT WRONG! INCORRECT POSITION");
				break;
			}

	}
	public void MoveRight() {

		AudioController.instance.PlayClip(MPlatformMoveSound, 1.0f, 1.0f, false);

		if (TutorialManager.instance.ActivatedTutorial && TutorialManager.instance.WaitForRightButton) {
			TutorialManager.instance.NextTutorialStep();
		}
		
		switch (currentPosition) {
			case "left":
				SetPosition("center");
				break;
			case "center":
				SetPosition("right");
				break;
			case "right":
				SetPosition("right");
				
				break;				
			case "default":
				Debug.Log("SOMETHING WENT WRONG! INCORRECT POSITION");
				break;
		}
	}

	public void SetPosition(string pos) {
		currentPosition = pos;
		UpdatePosition();
	}
	
	private void UpdatePosition() {
		
		//update collisions
		KillZones.instance.UpdateCollisions(currentPosition);
		
		// The kill zones are updated before the move. Any other string leaves both the kill zones
		// and the position unchanged.
		switch (currentPosition) {
			case "left":
				transform.position = new Vector3(-moveDistance,0,0);
				break;
			case "center":
				transform.position = new Vector3(0,0,0);
				break;
			case "right":
				transform.position = new Vector3(moveDistance,0,0);
				break;
			case "default":
				Debug.Log("WRONG PLATFORM POSITION!");
				break;
		}
	}
	
	public void IntroAnimation() {
		// Resets to center, then drops the top platform from y 8 and the bottom one from y -8 to
		// their rest heights of ±3.5 over one second.
		SetPosition("center");
		//setup
		platforms[0].transform.localPosition = new Vector3(0,8,0);	
		moveTweenUp = platforms[0].transform.DOLocalMove(new Vector3(0,3.5f,0),1);
		platforms[1].transform.localPosition = new Vector3(0,-8,0);	
		moveTweenDwon = platforms[1].transform.DOLocalMove(new Vector3(0,-3.5f,0),1);
	}

	/// <summary>
	/// Platforms leave from their rest heights of ±3.5 to y ±8 over one second.
	/// </summary>
	public void OutroAnimation() {
		
		platforms[0].transform.localPosition = new Vector3(0,3.5f,0);	
		moveTweenUp = platforms[0].transform.DOLocalMove(new Vector3(0,8,0),1);
		platforms[1].transform.localPosition = new Vector3(0,-3.5f,0);	
		moveTweenDwon = platforms[1].transform.DOLocalMove(new Vector3(0,-8,0),1);
	}
							
	
	void OnDestroy() {
		moveTweenUp.Kill(false);
		moveTweenDwon.Kill(false);
	}

	
	
	
	void AnimatorDisable()
	{
		transform.GetChild(0).GetComponent<Animator>().enabled = false;
	}
	
	void AnimatorEnable()
	{
		// Rebind resets the animator to its default state before it is enabled again.
		transform.GetChild(0).GetComponent<Animator>().Rebind();
		transform.GetChild(0).GetComponent<Animator>().enabled = true;
	}
	
	public void AssignPlatforms() {
		platforms[0] = transform.GetChild(0).GetChild(0).GetComponent<Platform>();
		platforms[1] = transform.GetChild(0).GetChild(1).GetComponent<Platform>();

	}	
	
}
