/*
 * Guards a hut. When the player first comes within 3.5 units, it activates the child Enemy
 * Trinchera one time. A grenade, bazooka or TNT hit plays the hut's sound, disables its collider,
 * hides the yellow bunker and runs enemyDead, which kills the trench enemy and starts the
 * explosion animation.
 */
using UnityEngine;

public class IACaseta : MonoBehaviour {
    private Transform player;
    private GameObject enemyTrinchera;
    private bool activarEnemyTrinchera;
    private Animator animador;
    public GameObject bunkerAmarillo;

    private void Awake()
    {
        activarEnemyTrinchera = false;
        player = GameObject.FindWithTag("Player").transform;
        enemyTrinchera = transform.FindChild("Enemy Trinchera").gameObject;
        animador = GetComponent<Animator>();

    }

	// Update is called once per frame
	void Update () {
	    // The activarEnemyTrinchera latch means the child is activated only on the first approach.
	    if(Vector2.Distance(this.transform.position, player.position) < 3.5f && !activarEnemyTrinchera)
        {
            enemyTrinchera.SetActive(true);
            activarEnemyTrinchera = true;
        }

	}

    void FixedUpdate()
    {
        
    }

    private void enemyDead()
    {
        // SendMessage is not delivered to inactive objects, so the child is activated first in
        // case the player never came close.
        if (!enemyTrinchera.activeInHierarchy)
        {
            enemyTrinchera.SetActive(true);
        }
        enemyTrinchera.SendMessage("enemyDead");
        animador.SetBool("explosion", true);
        gameObject.tag = "Finish";
        // Freezes the explosion animation after one second by disabling the Animator.
        Invoke("pararAnimador",1f);

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Granada" || other.tag == "Bazoka" || other.tag == "Tnt")
        {
            GetComponent<AudioSource>().Play();
            if (other.tag == "Granada")
            {
                // Only grenades are destroyed on contact; bazooka and TNT projectiles are left in
                // place.
                Destroy(other.gameObject);
            }
            GetComponent<PolygonCollider2D>().enabled = false;
            bunkerAmarillo.SetActive(false);
            enemyDead();
        }
    }

    void Dañado()
    {
    }
    private void bunkerAmarilloTrue()
    {
        bunkerAmarillo.SetActive(true);
    }

    private void bunkerAmarilloFalse()
    {
        bunkerAmarillo.SetActive(false);
    }

    private void pararAnimador()
    {
        animador.enabled = false;
    }

}
