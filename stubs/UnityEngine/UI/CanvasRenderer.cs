// Stand-in for UnityEngine.CanvasRenderer: the alpha a UI element is drawn with, which Graphic.CrossFadeAlpha tweens over time.
namespace UnityEngine {
	public sealed class CanvasRenderer : Component {
		float alpha = 1f;
		// The running fade, as Unity's tween runs it: from fadeFrom to fadeTo over fadeDuration from fadeStart.
		bool fading;
		float fadeFrom;
		float fadeTo;
		float fadeDuration;
		double fadeStart;
		bool fadeUnscaled;

		static double Clock (bool unscaled) {
			return unscaled ? Time.frameCount * (double)Time.frameStep : Time.time;
		}

		// Ends the fade if its time is over, leaving the alpha at its target.
		void Settle () {
			if (fading && Clock (fadeUnscaled) - fadeStart >= fadeDuration) {
				fading = false;
				alpha = fadeTo;
			}
		}

		public float GetAlpha () {
			Settle ();
			if (!fading)
				return alpha;
			float t = (float)((Clock (fadeUnscaled) - fadeStart) / fadeDuration);
			return fadeFrom + (fadeTo - fadeFrom) * Mathf.Clamp01 (t);
		}

		// A running fade goes on and sets the alpha again from the next frame, as in Unity.
		public void SetAlpha (float value) {
			Settle ();
			alpha = value;
		}

		internal void StopFade () {
			alpha = GetAlpha ();
			fading = false;
		}

		// Starts a fade from the current alpha; the tween's first step is taken at once, as Unity's coroutine does.
		internal void StartFade (float target, float duration, bool ignoreTimeScale) {
			float from = GetAlpha ();
			fading = false;
			if (duration <= 0f) {
				alpha = target;
				return;
			}
			fading = true;
			fadeFrom = from;
			fadeTo = target;
			fadeDuration = duration;
			fadeUnscaled = ignoreTimeScale;
			fadeStart = Clock (ignoreTimeScale) - (ignoreTimeScale ? Time.frameStep : Time.deltaTime);
		}
	}
}
