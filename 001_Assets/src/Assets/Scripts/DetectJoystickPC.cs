using UnityEngine;

public class DetectJoystickPC : MonoBehaviour {

	public static bool mandoDetectado;

	void Awake () {
		ComprobarMando ();
	}

	void Update () {
		ComprobarMando ();
	}

	//true mientras haya un mando conectado (Unity deja el nombre vacio cuando se desconecta un mando)
	void ComprobarMando () {
		bool mando = false;
		string[] mandos = Input.GetJoystickNames ();
		for (int i = 0; i < mandos.Length; i++) {
			if (mandos [i] != string.Empty) {
				mando = true;
			}
		}
		mandoDetectado = mando;
	}
}
