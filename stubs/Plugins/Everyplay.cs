// Stand-in for the Everyplay SDK: no screen recorder or sharing service here; it keeps the recording flag and metadata and prints each call.
using System.Collections.Generic;
using UnityEngine;

public static class Everyplay {
	public delegate void ReadyForRecordingDelegate(bool enabled);
	public delegate void FaceCamRecordingPermissionDelegate(bool granted);

	/// <summary>Handlers are kept; this stand-in has nothing that would raise them.</summary>
#pragma warning disable 67
	public static event ReadyForRecordingDelegate ReadyForRecording;
	public static event FaceCamRecordingPermissionDelegate FaceCamRecordingPermission;
#pragma warning restore 67

	static bool recording;
	static readonly Dictionary<string, object> metadata = new Dictionary<string, object>();

	public static bool IsRecordingSupported() { return true; }
	public static bool IsRecording() { return recording; }
	public static void StartRecording() { recording = true; Debug.Log("Everyplay: StartRecording"); }
	public static void StopRecording() { recording = false; Debug.Log("Everyplay: StopRecording"); }

	public static void SetMetadata(string key, object value) {
		metadata[key] = value;
		Debug.Log("Everyplay: SetMetadata " + key + " = " + value);
	}

	public static void ShowSharingModal() {
		List<string> m = new List<string>();
		foreach (KeyValuePair<string, object> kv in metadata) m.Add(kv.Key + "=" + kv.Value);
		Debug.Log("Everyplay: ShowSharingModal (" + string.Join(", ", m) + ")");
	}
}
