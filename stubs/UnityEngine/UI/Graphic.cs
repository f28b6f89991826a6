// Stand-in for UnityEngine.UI.Graphic: a UI element's colour and its CanvasRenderer's alpha fades (state only).
namespace UnityEngine.UI {
	public abstract class Graphic : Behaviour {
		public Color color = Color.white;

		// The CanvasRenderer beside it (added if missing, as Unity's RequireComponent would have).
		public CanvasRenderer canvasRenderer {
			get {
				CanvasRenderer r = GetComponent<CanvasRenderer> ();
				return r != null ? r : gameObject.AddComponent<CanvasRenderer> ();
			}
		}

		// Fades the CanvasRenderer's alpha to alpha over duration seconds (game time, or real time if ignoreTimeScale).
		// Already there: the running fade stops. On an inactive object the alpha is set at once.
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) {
			CanvasRenderer r = canvasRenderer;
			if (r.GetAlpha () == alpha) {
				r.StopFade ();
				return;
			}
			r.StartFade (alpha, gameObject.activeInHierarchy ? duration : 0f, ignoreTimeScale);
		}
	}
}
