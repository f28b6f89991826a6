/*
 * Unparents itself on wake, destroys the former parent two seconds later, then itself 0.2 seconds
 * after that.
 */
using UnityEngine;

public class BarcoOlas : MonoBehaviour
{
	//Las olas de los barcos.
	
	Transform padre;
	
	void Awake()
	{
		padre = transform.parent;
		
		transform.parent = null;
		
		Invoke("Destruir", 2f);
	}
	
	void Destruir()
	{	
		Destroy(padre.gameObject);
		
		Invoke("Fin", 0.2f);
	}
	
	void Fin()
	{
		Destroy(gameObject);
	}
}
