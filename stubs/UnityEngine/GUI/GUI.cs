// Stand-in for UnityEngine.GUI: the immediate-mode GUI's colour and matrix, and DrawTexture, which records what would be
// drawn this frame (in screen pixels, top-left origin) so that the host can read it back.
using System.Collections.Generic;

namespace UnityEngine {
	public static class GUI {
		static readonly List<(Rect screenRect, Texture image, Color color)> drawn = new List<(Rect, Texture, Color)> ();
		static int drawnFrame = -1;

		public static Color color { get; set; } = Color.white;

		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		// For the host: the textures drawn during the latest frame, with their rectangle on the screen and their tint.
		public static IReadOnlyList<(Rect screenRect, Texture image, Color color)> drawnThisFrame {
			get {
				if (drawnFrame != Time.frameCount)
					drawn.Clear ();
				return drawn.AsReadOnly ();
			}
		}

		public static void DrawTexture (Rect position, Texture image) {
			DrawTexture (position, image, ScaleMode.StretchToFill, true, 0f);
		}

		/// <summary>
		/// Ignores scaleMode and imageAspect, recording the whole rectangle, where Unity shrinks
		/// ScaleToFit and crops ScaleAndCrop images.
		/// </summary>
		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) {
			if (image == null) {
				Debug.LogWarning ("null texture passed to GUI.DrawTexture");
				return;
			}
			if (drawnFrame != Time.frameCount) {
				drawn.Clear ();
				drawnFrame = Time.frameCount;
			}
			Vector3 min = matrix.MultiplyPoint3x4 (new Vector3 (position.xMin, position.yMin, 0f));
			Vector3 max = matrix.MultiplyPoint3x4 (new Vector3 (position.xMax, position.yMax, 0f));
			drawn.Add ((new Rect (min.x, min.y, max.x - min.x, max.y - min.y), image, color));
		}

		// For the host's Reset: nothing drawn yet, whatever frame the clock starts again from.
		internal static void Clear () {
			drawn.Clear ();
		}

		// For the engine: Unity starts every OnGUI call with a white colour and the identity matrix.
		internal static void BeginOnGUI () {
			color = Color.white;
			matrix = Matrix4x4.identity;
		}
	}
}
