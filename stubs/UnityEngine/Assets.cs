// Stand-ins for the engine's art assets: placeholders with a name only.
namespace UnityEngine {
	public class Sprite : Object {
	}

	public class RuntimeAnimatorController : Object {
	}
}
