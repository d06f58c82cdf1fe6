// Stand-in for UnityEngine.UI.Image: nothing is drawn; keeps its sprite and fill.
namespace UnityEngine.UI {
	public class Image : MonoBehaviour {
		public Sprite sprite;
		public float fillAmount = 1f;
	}
}
