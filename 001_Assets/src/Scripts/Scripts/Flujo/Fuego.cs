/*
 * Fire hazard that removes its parent object fuego seconds after Awake, and sends muertePlayer to
 * the Player found in Awake whenever a Player-tagged collider enters.
 */
using UnityEngine;

public class Fuego : MonoBehaviour {

    GameObject player;

    public float fuego = 10f;

    void Awake(){
      
            Invoke("DestruirFuego", fuego);
        
        //Buscar tag Player true de manera automática.
        player = GameObject.FindWithTag("Player");  
    }
  
    void DestruirFuego(){

        Destroy(transform.parent.gameObject);
    }

    void OnTriggerEnter2D (Collider2D other){ 
        if (other.tag == "Player") {
            player.SendMessage("muertePlayer");
        } 
    }
}
