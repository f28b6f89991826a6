// Stand-in for UnityEngine.ScaleMode: how GUI.DrawTexture fits an image into its rectangle.
namespace UnityEngine {
	public enum ScaleMode {
		StretchToFill = 0,
		ScaleAndCrop = 1,
		ScaleToFit = 2
	}
}
