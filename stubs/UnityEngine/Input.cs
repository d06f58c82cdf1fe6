// Stand-in for UnityEngine.Input: keys and touches that the host sets for the next frame.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { LeftArrow, RightArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		static List<KeyCode> keysNext = new List<KeyCode>(), keys = new List<KeyCode>();
		static List<Touch> touchesNext = new List<Touch>();
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown(KeyCode key) {
			return keys.Contains(key);
		}

		/// <summary>Host: the key goes down in the next frame.</summary>
		public static void PressKey(KeyCode key) {
			keysNext.Add(key);
		}

		/// <summary>Host: a touch begins at this pixel in the next frame.</summary>
		public static void AddTouch(Vector2 position) {
			touchesNext.Add(new Touch { position = position, phase = TouchPhase.Began });
		}

		internal static void BeginFrame() {
			keys = keysNext;
			keysNext = new List<KeyCode>();
			touches = touchesNext.ToArray();
			touchesNext.Clear();
		}
	}
}
