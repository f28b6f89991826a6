/*
 * The first time a collider tagged Player enters this 2D trigger, the parent object receives
 * InstanciarEnemyRespawn, and later entries are ignored.
 */
using UnityEngine;

public class PuertaTriggerZone : MonoBehaviour
{

    private GameObject puerta;
    private bool hecho;

    private void Awake()
    {
        puerta = transform.parent.gameObject;
        hecho = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" && !hecho)
        {
            puerta.SendMessage("InstanciarEnemyRespawn");
            hecho = true;
        }
    }
}
