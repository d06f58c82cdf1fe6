// Stand-in for UnityEngine.AnimationCurve: keys joined by straight lines, held flat beyond the ends.
namespace UnityEngine {
	public struct Keyframe {
		public float time, value;

		public Keyframe(float time, float value) {
			this.time = time;
			this.value = value;
		}
	}

	public class AnimationCurve {
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys) {
			this.keys = keys;
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) {
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}

		/// <summary>
		/// Keys are joined by straight lines; Unity follows key tangents, which Keyframe(time,
		/// value) sets to zero, so only Linear curves match.
		/// </summary>
		public float Evaluate(float time) {
			if (keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time) {
					Keyframe a = keys[i - 1], b = keys[i];
					return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
				}
			return keys[keys.Length - 1].value;
		}
	}
}
