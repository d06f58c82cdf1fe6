using UnityEngine;

/// <summary>
/// Fades the screen and swaps the theme; GameController calls these through Invoke.
/// </summary>
public class ThemeController : MonoBehaviour {

	public static ThemeController instance;

	public Animator fader;
	public GameObject[] themes;

	void Awake() {
		instance = this;
	}

	void FadeOut() {
		fader.SetTrigger("FadeOut");
	}

	void FadeIn() {
		fader.SetTrigger("FadeIn");
	}

	/// <summary>
	/// Shows one random theme and hides the rest.
	/// </summary>
	void RandomizeThemeTemp() {
		int theme = Random.Range(0, themes.Length);
		for (int i = 0; i < themes.Length; i++) {
			themes[i].SetActive(i == theme);
		}
	}
}
