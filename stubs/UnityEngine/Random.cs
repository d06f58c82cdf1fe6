// Stand-in for UnityEngine.Random: ints exclude the top of the range, floats include it.
namespace UnityEngine {
	public static class Random {
		static System.Random generator = new System.Random();

		public static void InitState(int seed) {
			generator = new System.Random(seed);
		}

		public static int Range(int min, int max) {
			return max > min ? generator.Next(min, max) : min;
		}

		public static float Range(float min, float max) {
			return min + (max - min) * (float)(generator.Next() / (double)(int.MaxValue - 1));
		}
	}
}
