using UnityEngine;

public class Desplazar : MonoBehaviour {

	public float velocidad = 2f;
	public float tiempo = 0.3f;
	Vector3 direccion;
	float contador;

	// enemigos que se mueven al recibir explosiones: se alejan del centro de la onda
	void DesplazarEnemy (Transform centro) {
		direccion = transform.position - centro.position;
		direccion.z = 0;
		direccion.Normalize ();
		contador = tiempo;
	}

	void Update () {
		if (contador > 0) {
			transform.position += direccion * velocidad * Time.deltaTime;
			contador -= Time.deltaTime;
		}
	}
}
