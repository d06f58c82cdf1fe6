// Stand-in for UnityEngine.UI.Button: nothing is drawn; the host clicks it through onClick.
using UnityEngine.Events;

namespace UnityEngine.UI {
	public struct SpriteState {
		public Sprite highlightedSprite, pressedSprite, disabledSprite;
	}

	public class Button : MonoBehaviour {
		public class ButtonClickedEvent : UnityEvent {
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public SpriteState spriteState;
	}
}
