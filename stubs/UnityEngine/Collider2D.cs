// Stand-in for UnityEngine.Collider2D: a trigger area the engine checks for overlaps each frame.
namespace UnityEngine {
	public abstract class Collider2D : Behaviour {
		public abstract Bounds bounds { get; }
	}
}
