// Stand-in for UnityEngine.Random: static random numbers backed by System.Random.
namespace UnityEngine {
	public static class Random {
		static System.Random s_Rng = new System.Random();

		public static void InitState(int seed) {
			s_Rng = new System.Random(seed);
		}

		// Uniform in [0, 1], both ends included.
		public static float value {
			get { return (float)(s_Rng.Next(0, 16777217) / 16777216.0); }
		}

		// Float range: min and max both included.
		public static float Range(float minInclusive, float maxInclusive) {
			return minInclusive + (maxInclusive - minInclusive) * value;
		}

		// Int range: max excluded; returns min when min == max; when max < min the result is in (max, min].
		public static int Range(int minInclusive, int maxExclusive) {
			if (minInclusive < maxExclusive) {
				return (int)(minInclusive + s_Rng.NextInt64((long)maxExclusive - minInclusive));
			}
			if (minInclusive > maxExclusive) {
				return (int)(minInclusive - s_Rng.NextInt64((long)minInclusive - maxExclusive));
			}
			return minInclusive;
		}
	}
}
