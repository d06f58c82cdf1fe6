// Stand-in for UnityEngine.Screen: the size the host sets.
namespace UnityEngine {
	public static class Screen {
		public static int width { get; private set; } = 1080;
		public static int height { get; private set; } = 1920;

		public static void SetResolution(int newWidth, int newHeight, bool fullscreen) {
			width = newWidth;
			height = newHeight;
		}
	}
}
