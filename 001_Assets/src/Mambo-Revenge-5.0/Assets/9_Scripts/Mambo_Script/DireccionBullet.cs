using UnityEngine;

public class DireccionBullet : MonoBehaviour
{
	public static string direccionBullet;

	void Awake()
	{
		direccionBullet = "1";
	}

	//El puntero del rifle toca los sectores de grados (tag GradosArma): su nombre es la direccion del player
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "GradosArma")
		{
			direccionBullet = other.gameObject.name;
		}
	}
}
