/*
 * Plays a named clip through the shared AudioController whenever the attached Button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (Button))]
public class ButtonClickSound : MonoBehaviour {

	private Button btn;
	/// <summary>
	/// Must match the name of a clip in AudioController's list.
	/// </summary>
	public string fileName = "button_click";

	void Awake(){
		btn = GetComponent<Button> ();
		btn.onClick.AddListener (() => {
			ClickSound ();
		});
	}

	void ClickSound () {
		AudioController.instance.PlayClip (fileName);
	}
}
