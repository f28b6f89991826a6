/*
 * Each frame, shrinks the shadow's local scale and lowers its local y by a quarter unit per
 * second, until they reach escala and altura.
 */
using UnityEngine;

public class HelicopteroSombra : MonoBehaviour 
{
	//Declarar variables start
	
	public float altura = -3.0f;
	public float escala = 0.5f;
	
	//Declarar variables end
	
	void Awake() 
	{
	}
	
	void Update()
	{
		if(transform.localScale.x > escala)
		{
			transform.localScale = new Vector2(transform.localScale.x-Time.deltaTime/4, transform.localScale.y-Time.deltaTime/4);
		}
		
		if(transform.localPosition.y > altura)
		{
			transform.localPosition = new Vector2(transform.localPosition.x, transform.localPosition.y-Time.deltaTime/4);
		}
	}
}
