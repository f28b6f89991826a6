// Stand-in for UnityEngine.Texture: the base of images, known here only by their size in pixels.
namespace UnityEngine {
	public class Texture : Object {
		internal int pixelWidth;
		internal int pixelHeight;

		public int width {
			get { return pixelWidth; }
		}

		public int height {
			get { return pixelHeight; }
		}
	}
}
