// Stand-in for UnityEngine.BoxCollider2D: a box of a size at an offset from its object, scaled with it.
namespace UnityEngine {
	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;
		public Vector2 offset;

		public override Bounds bounds {
			get {
				Vector3 scale = transform.localScale;
				return new Bounds(transform.position + new Vector3(offset.x * scale.x, offset.y * scale.y), new Vector3(size.x * System.Math.Abs(scale.x), size.y * System.Math.Abs(scale.y)));
			}
		}
	}
}
