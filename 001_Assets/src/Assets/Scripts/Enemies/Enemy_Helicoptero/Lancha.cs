using UnityEngine;

public class Lancha : MonoBehaviour
{
	//La lancha navega hasta su destino y pasa el player a su ametralladora.
	
	public float speed = 1f;
	
	private Transform destino;
	
	void AplicarDestino(Transform target)
	{
		destino = target;
		
		BroadcastMessage("Destino", GameObject.FindWithTag("Player").transform);
	}
	
	void Update()
	{
		if(destino)
		{
			transform.position = Vector2.MoveTowards(transform.position, destino.position, Time.deltaTime * speed);
		}
	}
}
