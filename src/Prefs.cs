/*
 * Wraps PlayerPrefs; a missing key reads as 0, so GetBool gives false and AddInt counts up from 0.
 */
using UnityEngine;

/// <summary>
/// Saved values over PlayerPrefs; bools are stored as 1/0.
/// </summary>
public static class Prefs {

	public static int GetInt(string key) {
		return PlayerPrefs.GetInt(key);
	}

	public static void SetInt(string key, int value) {
		PlayerPrefs.SetInt(key, value);
	}

	public static void AddInt(string key, int amount) {
		SetInt(key, GetInt(key) + amount);
	}

	public static bool GetBool(string key) {
		return PlayerPrefs.GetInt(key) == 1;
	}

	public static void SetBool(string key, bool value) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static void SetString(string key, string value) {
		PlayerPrefs.SetString(key, value);
	}

	public static void UnlockAstronaut(string astronautName) {
		// Stored as a bool under the key Unlocked_ plus the astronaut's name.
		SetBool("Unlocked_" + astronautName, true);
	}
}
