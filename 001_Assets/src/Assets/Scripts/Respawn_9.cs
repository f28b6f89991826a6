/*
 * Spawns enemies at this point while the player is within distanciaRespawn, one every
 * tiempoRespawn seconds, up to contadorRespawn of them. A grenade staying in the trigger ends
 * spawning and shows the exploded cabin sprite. contador works as a pending flag between Update
 * and the spawn coroutine: it is 0 only when no wait is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Respawn_9 : MonoBehaviour
{

    public Transform player;
    public GameObject enemyBasicRespawnPrefabs;
    public float tiempoRespawn;
    public float distanciaRespawn = 12f;
    public int contadorRespawn = 5;
    /// <summary>
    /// Nonzero from the moment Update starts a spawn wait until that wait finishes, so only one
    /// wait runs at a time.
    /// </summary>
    float contador;
    public GameObject cabana;
    public Sprite cabanaExplosion;

    private void Awake()
    {
        contador = 0f;

        if (!player)
        {
            player = GameObject.FindWithTag("PlayerWeapon").transform;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector2.Distance(player.position, transform.position) < distanciaRespawn && contador == 0)
        {
            contador += Time.deltaTime;
            StartCoroutine(instanciarEnemyBasicRespawn());
        }
    }

    IEnumerator instanciarEnemyBasicRespawn()
    {
        yield return new WaitForSeconds(tiempoRespawn);
        // With the default of 5, the sixth and later waits spawn nothing. The counter still goes
        // negative, and Update keeps starting waits while the player stays near.
        if(contadorRespawn > 0)
        {
        Instantiate(enemyBasicRespawnPrefabs, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity);
        }

        contador = 0.0f;
        contadorRespawn--;
    }

    //Cuando la cabaña reciba una granada no creará más enemigos y cambiaremos su sprite indicando que no existen enemigos
    void OnTriggerStay2D(Collider2D other)
    {
        // This is called on every physics step while the grenade overlaps, so the swap coroutine
        // may be started several times. All of them set the same sprite.
        if(other.gameObject.tag == "GranadaPref")
        {
            StartCoroutine(cambiarSpriteCabana());
        }
    }

    IEnumerator cambiarSpriteCabana()
    {
        yield return new WaitForSeconds(1.5f);
        cabana.GetComponent<SpriteRenderer>().sprite = cabanaExplosion;
        // Turning the component off stops Update. StopAllCoroutines then cancels any spawn still
        // waiting, since coroutines keep running on a disabled behaviour.
        GetComponent<Respawn_9>().enabled = false;
        StopAllCoroutines();
    }


}
