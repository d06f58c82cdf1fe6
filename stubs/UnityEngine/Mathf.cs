// Stand-in for UnityEngine.Mathf: the float helpers the scripts call.
namespace UnityEngine {
	public static class Mathf {
		public static float Clamp(float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}

		public static int FloorToInt(float value) {
			return (int)System.Math.Floor(value);
		}
	}
}
