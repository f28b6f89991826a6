/*
 * Nothing moves until DestinoTrue stores the target's position at that moment; each frame then
 * steps at most speed × deltaTime toward that fixed point, and the bullet's parent object is
 * destroyed once within 0.01 units.
 */
using UnityEngine;

public class BalaAmetralladora : MonoBehaviour
{
	//La bala vuela hasta donde estaba el destino al disparar.
	
	public float speed = 3f;
	
	private Vector2 destino;
	private bool disparada;
	
	void DestinoTrue(Transform target)
	{
		destino = target.position;
		disparada = true;
	}
	
	void Update()
	{
		if(disparada)
		{
			transform.position = Vector2.MoveTowards(transform.position, destino, Time.deltaTime * speed);
			
			if(Vector2.Distance(transform.position, destino) < 0.01f)
			{
				Destroy(transform.parent.gameObject);
			}
		}
	}
}
