// Stand-in for UnityEngine.Screen: the window size in pixels, 1280x720 unless the host sets another with SetResolution.
namespace UnityEngine {
	public static class Screen {
		static int pixelWidth = 1280;
		static int pixelHeight = 720;

		public static int width {
			get { return pixelWidth; }
		}

		public static int height {
			get { return pixelHeight; }
		}

		// Unity's own call; the scripts never make it, the host does to choose the window size.
		public static void SetResolution (int width, int height, bool fullscreen) {
			pixelWidth = width;
			pixelHeight = height;
		}
	}
}
