using UnityEngine;

/// <summary>
/// Shows and hides its child canvases by name; neither call touches the others.
/// </summary>
public class UIController : MonoBehaviour {

	public static UIController instance;

	void Awake() {
		instance = this;
	}

	public void ShowCanvas(string canvasName) {
		transform.Find(canvasName).gameObject.SetActive(true);
	}

	public void HideCanvas(string canvasName) {
		transform.Find(canvasName).gameObject.SetActive(false);
	}
}
