// Stand-in for UnityEngine.Time: scaled frame time, advanced by the engine's frames.
namespace UnityEngine {
	public static class Time {
		internal static double now, unscaledNow;
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get { return (float)now; } }
		public static float unscaledTime { get { return (float)unscaledNow; } }

		internal static void Advance(float seconds) {
			// Uncapped here; Unity caps deltaTime at Time.maximumDeltaTime.
			deltaTime = seconds * timeScale;
			now += deltaTime;
			unscaledNow += seconds;
		}

		internal static void Restart() {
			now = unscaledNow = deltaTime = 0;
		}
	}
}
