using UnityEngine;

public class Ametralladora : MonoBehaviour 
{
	public GameObject balaPrefabs;
	
	//DIsparar al estilo ametralladora//
	
	//El destino para disparar
	private Transform destino;
	//El puntero del destino al apuntar
	public GameObject puntero;
	
	void Destino(Transform target)
	{
		destino = target;

		// Integer Random.Range excludes the max, so shots repeat every 2, 3 or 4 seconds, and the
		// first comes after 2.
		int time = Random.Range(2, 5);
		
		InvokeRepeating("EnviarDestino", 2, time);
	}
	
	void EnviarDestino()
	{
		GameObject unaBala = (GameObject) Instantiate(balaPrefabs, transform.position, Quaternion.FromToRotation(Vector3.right, destino.position - transform.position));
		
		unaBala.transform.GetChild(0).SendMessage("DestinoTrue", destino);
	}
}
