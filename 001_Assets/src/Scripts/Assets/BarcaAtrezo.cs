/*
 * Acts as a boat the player can board by touching it once it is available. "Barca Atrezo 1" first
 * needs a hit from an explosive tag, which starts its release animation and makes it available 20
 * seconds later.
 */
using UnityEngine;

public class BarcaAtrezo : MonoBehaviour {

    Animator animador;
    bool soltar;
    bool barcaDisponible;
    Transform player;
	
	void Awake () {
        soltar = false;
        barcaDisponible = false;
        player = GameObject.FindWithTag("Player").transform;
        animador = GetComponent<Animator>();
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Bazoka" || other.tag == "GranadaNew" || other.tag == "Objetivo Tnt" )
        {
            // soltar keeps repeated hits from restarting the animation and scheduling the timer
            // again.
            if (soltar == false && name == "Barca Atrezo 1")
            {
                animador.SetBool("soltar", true);
                Invoke("BarcaDisponible", 20f);
                soltar = true;
            }
            

        }
        // This is set before the Player check below, so these two boats can be boarded on the
        // first trigger contact.
        if (name == "Barca Atrezo 3" || name == "Barca Atrezo 2")
        {
            barcaDisponible = true;
        }
        if (other.tag == "Player" && barcaDisponible == true)
        {
            // The player gets ActivarBarca, is moved onto the boat, and then the boat object is
            // hidden.
            player.SendMessage("ActivarBarca");
            player.position = transform.position;
            gameObject.SetActive(false);
        }
    }
    void BarcaDisponible()
    {
        barcaDisponible = true;
    }
}
