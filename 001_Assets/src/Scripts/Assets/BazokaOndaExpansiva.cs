/*
 * A bazooka shock wave runs one player-distance check 0.2 seconds after it first wakes, then
 * deactivates itself. While active, its trigger pushes enemies and palms and destroys structures
 * within reach.
 */
using UnityEngine;

public class BazokaOndaExpansiva : MonoBehaviour
{
    GameObject player;
    public float minimo=1;
    public float maximo = 2.5f;
    public float alcanceEstructura = 3.0f;

    void Awake()
    {
        player = GameObject.FindWithTag("Player");
        // The check is scheduled in Awake, so it runs only the first time the object becomes
        // active.
        Invoke("MedirDistancia",0.2f);
    }

    void MedirDistancia()
    {
        // A player farther than minimo but closer than maximo is knocked down, unless already
        // dead. Closer than minimo is fatal. A distance exactly equal to minimo, or maximo and
        // beyond, does nothing.
        if (Vector2.Distance(transform.position,player.transform.position)> minimo && Vector2.Distance(transform.position, player.transform.position) < maximo )
        {
            if (PlayerPcAnimationManager._muerte == false)
            {
                player.SendMessage("ejecutarCaida");
            }
        }
        else if (Vector2.Distance(transform.position, player.transform.position)<minimo)
        {
            player.SendMessage("MuerteOndaExpansiva");
            player.SendMessage("muertePlayer");
        }
        Invoke("Desactivar", 0.1f);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag== "Enemy"|| other.tag== "Palmera")
        {
            if (other.gameObject.name != "Detector Puntero")
            {
                // The parent transform is passed so the receiver can push away from the blast.
                // Objects named "Detector Puntero" are skipped here and below.
                other.gameObject.SendMessage("DesplazarEnemy", transform.parent);
            }
            
        }
        // An Enemy inside alcanceEstructura gets both the push above and enemyDead.
        if (other.tag == "Objetivo Tnt" || other.tag == "ObjectGranada" || other.tag == "Enemy" || other.tag == "Barril"|| other.tag == "Montania")
        {
            
            if (Vector2.Distance(transform.position, other.transform.position) < alcanceEstructura && other.gameObject.name != "Detector Puntero")
            {
                other.gameObject.SendMessage("enemyDead");
            }
        }
        
    }
    void Desactivar()
    {
        gameObject.SetActive(false);
    }
}
