// Stand-in for UnityEngine.Time: the clock advances a fixed step each frame, scaled by timeScale.
namespace UnityEngine {
	public static class Time {
		// The host's frame length in real seconds (50 frames a second).
		internal const float frameStep = 0.02f;
		internal static double now;
		internal static double levelStart;
		static double fixedNow;
		static float frameDelta;
		static bool inFixedStep;

		public static float time {
			// Inside a fixed step this still gives the frame's time, unlike Unity, which gives the
			// fixed-step time there.
			get { return (float)now; }
		}

		public static float deltaTime {
			get { return inFixedStep ? fixedDeltaTime : frameDelta; }
		}

		public static float fixedDeltaTime { get; set; } = 0.02f;

		public static float timeScale { get; set; } = 1f;

		public static int frameCount { get; private set; }

		public static float timeSinceLevelLoad {
			get { return (float)(now - levelStart); }
		}

		internal static void BeginFrame () {
			frameCount++;
			frameDelta = frameStep * timeScale;
			now += frameDelta;
		}

		internal static bool NextFixedStep () {
			if (fixedNow + fixedDeltaTime > now + 1e-6)
				return false;
			fixedNow += fixedDeltaTime;
			inFixedStep = true;
			return true;
		}

		internal static void EndFixedSteps () {
			inFixedStep = false;
		}

		internal static void Reset () {
			now = levelStart = fixedNow = 0;
			frameDelta = 0;
			frameCount = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			inFixedStep = false;
		}
	}
}
