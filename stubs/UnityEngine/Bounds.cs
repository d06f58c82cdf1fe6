// Stand-in for UnityEngine.Bounds: an axis-aligned box.
namespace UnityEngine {
	public struct Bounds {
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public Vector3 min { get { return center - size / 2; } }
		public Vector3 max { get { return center + size / 2; } }

		/// <summary>
		/// Ignores z, unlike Unity, which checks all three axes.
		/// </summary>
		public bool Intersects(Bounds other) {
			return min.x <= other.max.x && max.x >= other.min.x && min.y <= other.max.y && max.y >= other.min.y;
		}
	}
}
