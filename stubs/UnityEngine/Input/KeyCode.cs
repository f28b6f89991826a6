// Stand-in for UnityEngine.KeyCode: the keyboard keys that the scripts read, with Unity's numeric values.
namespace UnityEngine {
	public enum KeyCode {
		None = 0,
		Alpha0 = 48,
		Alpha9 = 57,
		KeypadMinus = 269,
		KeypadPlus = 270,
	}
}
