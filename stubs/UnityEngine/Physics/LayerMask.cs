// Stand-in for UnityEngine.LayerMask: a bit per layer, and the names of the layers.
namespace UnityEngine {
	public struct LayerMask {
		static readonly string[] names = new string[32];
		int mask;

		static LayerMask () {
			names[0] = "Default";
			names[1] = "TransparentFX";
			names[2] = "Ignore Raycast";
			names[4] = "Water";
			names[5] = "UI";
		}

		public static implicit operator int (LayerMask m) {
			return m.mask;
		}

		public static implicit operator LayerMask (int value) {
			return new LayerMask { mask = value };
		}

		// The layer's number, or -1 when no layer has that name.
		public static int NameToLayer (string layerName) {
			if (string.IsNullOrEmpty (layerName))
				return -1;
			return System.Array.IndexOf (names, layerName);
		}

		// Host side (Unity keeps these names in the project's tag manager): names a user layer (8-31),
		// or clears it with null.
		public static void SetLayerName (int layer, string layerName) {
			names[layer] = layerName;
		}

		internal static bool Includes (int layerMask, int layer) {
			return layer >= 0 && layer < 32 && (layerMask & (1 << layer)) != 0;
		}
	}
}
