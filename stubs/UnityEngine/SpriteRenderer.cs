// Stand-in for UnityEngine.SpriteRenderer: nothing is drawn; a size and colour give the sprite its bounds.
namespace UnityEngine {
	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
		public Vector2 size = Vector2.one;

		public Bounds bounds {
			get { return new Bounds(transform.position, new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, 0)); }
		}
	}
}
