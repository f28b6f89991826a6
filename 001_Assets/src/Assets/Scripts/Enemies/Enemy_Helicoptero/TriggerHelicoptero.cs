/*
 * The first time the player enters this trigger, starts the helicopter's takeoff by setting its
 * "run" animator flag and sending Despegar.
 */
using UnityEngine;

public class TriggerHelicoptero : MonoBehaviour
{
	//Variable start
	public Animator helicopteroAnimator;

	bool hecho;
	//Variable end
	
	void Awake ()
	{
		hecho = false;
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// Both branches do the same thing; the trigger responds only when its own object has one
		// of these two names.
		if(other.tag == "Player" && !(hecho) && gameObject.name == "Triggers Helicoptero 1")
		{
			helicopteroAnimator.SetBool("run", true);
			
			helicopteroAnimator.gameObject.SendMessage("Despegar");
			
			hecho = true;
		}
		else if(other.tag == "Player" && !(hecho) && gameObject.name == "Triggers Helicoptero 2")
		{
			helicopteroAnimator.SetBool("run", true);
			
			helicopteroAnimator.gameObject.SendMessage("Despegar");
			
			hecho = true;
		}
	}
}
