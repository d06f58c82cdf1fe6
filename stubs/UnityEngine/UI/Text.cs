// Stand-in for UnityEngine.UI.Text: nothing is drawn; keeps its text.
namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}
}
