/*
 * Wraps the Everyplay recorder: it starts recording when the device supports it, and stops after a
 * short delay. For sharing it stops any recording, attaches the current score as metadata and
 * opens the sharing modal. It subscribes to Everyplay events in Start and unsubscribes in
 * OnDestroy, so the static events keep no handlers on a destroyed object.
 */
using UnityEngine;

public class EveryplayController : MonoBehaviour {


	public static EveryplayController instance;



	/// <summary>
	/// Seconds between a StopRecording request and the actual stop.
	/// </summary>
	private const float STOP_DELAY = 1.0f;



	void Awake() {
		instance = this;
	}


	void Start () {

		Everyplay.ReadyForRecording += OnReadyForRecording;
		Everyplay.FaceCamRecordingPermission += CheckForRecordingPermission;
	}


	void OnDestroy () {
		Everyplay.ReadyForRecording -= OnReadyForRecording;
		Everyplay.FaceCamRecordingPermission -= CheckForRecordingPermission;
	}



	public void StartRecording(){
		if (Everyplay.IsRecordingSupported ()) {
			Everyplay.StartRecording ();
		}
	}



	public void StopRecording(){
		// Invoke runs DelayedStop after the delay, so recording continues for that long.
		Invoke ("DelayedStop", STOP_DELAY);
	}


	void DelayedStop(){
		Everyplay.StopRecording ();
	}



	public void ShareEveryplay(){
		// Recording is stopped first so the modal shares a finished clip.
		if (Everyplay.IsRecording ()) {
			Everyplay.StopRecording ();
		}

		int score = GameController.instance.GetCurrentScore ();
		Everyplay.SetMetadata ("Score", score);

		Everyplay.ShowSharingModal ();
	}



	private void CheckForRecordingPermission(bool granted){
		if (granted) {
			Debug.Log ("Microphone access was granted");
		} else {
			Debug.Log ("Microphone access was DENIED");
		}
	}

	public void OnReadyForRecording(bool enabled) {
		if (enabled) {
		}
	}
}
