/*
 * A tombstone that survives scene loads and hands its transform to the Rip Manager object on
 * Awake. It plays the destroy animation after three bullet hits, or at once from a Granada, Tnt or
 * Bazoka tag.
 */
using UnityEngine;

public class Rip : MonoBehaviour {
	Animator ripAnimator;
	int Contador;
	bool hecho;
	public GameObject ripManager; 
   public AudioSource lapidaImpacto,lapidaDestruir;
	// Use this for initialization
	void Awake(){DontDestroyOnLoad(this);ripManager=GameObject.Find("Rip Manager (D'ont Destroy)");
	ripAnimator=GetComponent<Animator>();
		ripManager.SendMessage("RipMambo",transform);}
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag=="Bullet" && !hecho){
			Contador=Contador+1;
			if(!lapidaImpacto.isPlaying){lapidaImpacto.Play();}
			// The third bullet makes Contador 3. Turning off the collider stops later trigger
			// contacts; explosives set only the animation bool.
			if(Contador>2){
				ripAnimator.SetBool("destruir",true);
				GetComponent<PolygonCollider2D>().enabled=false;
				if(!lapidaDestruir.isPlaying){lapidaDestruir.Play();}
                hecho=true;
			}
			
		}else if(other.tag=="Granada" || other.tag=="Tnt" || other.tag=="Bazoka" ){
	
			ripAnimator.SetBool("destruir",true);
		}
	}
}
