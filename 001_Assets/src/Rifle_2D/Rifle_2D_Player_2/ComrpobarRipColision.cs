/*
 * On first contact with a trigger tagged Escenario, TopeCamera or Water, or on layer 17, sends
 * WayRip to the grandparent. The number 1–4 sent comes from this object's name.
 */
using UnityEngine;

public class ComrpobarRipColision : MonoBehaviour {
	bool hecho;
	void OnTriggerEnter2D(Collider2D other){
		if(!hecho){
			         if(other.tag=="Escenario" || other.tag=="TopeCamera" || other.gameObject.layer==17 || other.tag=="Water"){
				             // Any other name sends nothing but still sets hecho, so every later
				             // contact is ignored.
				             switch(gameObject.name){
					         case "1":
						           transform.parent.parent.SendMessage("WayRip",1);
						            break;
					       case "2":
						            transform.parent.parent.SendMessage("WayRip",2);
						            break;
					       case "3":
						            transform.parent.parent.SendMessage("WayRip",3);
						            break;
					       case "4":
						            transform.parent.parent.SendMessage("WayRip",4);
						            break;
					
					}	
					hecho=true;
				}
		}
	}
}
