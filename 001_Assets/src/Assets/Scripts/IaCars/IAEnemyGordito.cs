/*
 * Chasing enemy that moves toward the Player-tagged object. Once it is within distancia, it turns
 * off the object named "Colliders" and sends InmolarGordito, a single time. Each frame a 2D line
 * cast on the Tree layer decides whether the player is visible. If it is, the direction is
 * recomputed toward the player; if not, the enemy keeps moving along its last direction.
 */
using UnityEngine;


public class IAEnemyGordito : MonoBehaviour {

    public Transform player;
    private bool __enemyDead;
    public float VelocidadEnemigo;
    public float distancia;
    private bool inmolar;
    public GameObject enemy;
    private GameObject colliders;
    Vector3 Direccion;
    public GameObject[] activadorCircle;
    public Collider2D coliderPlayer;
    // Use this for initialization
    void Awake()
    {
        if (!player)
        {
            player = GameObject.FindWithTag("Player").transform;
          
        }
        inmolar = false;
        enemy = transform.gameObject;
        colliders = GameObject.Find("Colliders");
        calcularDireccion();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // The mask 1 << layer index tests only Tree-layer colliders, so any hit means the view is
        // blocked.
        RaycastHit2D hit = Physics2D.Linecast(transform.position, player.position, 1 << LayerMask.NameToLayer("Tree"));
        if (hit.collider == null)
        {
            Debug.Log("Hay contacto visual con " + player.name);
            calcularDireccion();
        }
        else
        {
            Debug.Log("No Hay contacto visual");
            transform.position += Direccion * Time.deltaTime;
            // Passing through Vector2 zeroes z, so later blind steps stay in the XY plane.
            Direccion = new Vector2(Direccion.x, Direccion.y);
        }
    }
    void calcularDireccion()
    {
        Direccion = player.position - transform.position;
        Direccion.Normalize();
        // The direction is a unit vector times VelocidadEnemigo, so multiplying by deltaTime moves
        // the enemy VelocidadEnemigo units per second.
        Direccion *= VelocidadEnemigo;
        if (!PlayerPcAnimationManager._muerte)
        {
            perseguirObjetivo();
        }
    }
    void perseguirObjetivo()
    {
        if (Vector2.Distance(transform.position, player.position) > distancia)
        {
            transform.position += Direccion * Time.deltaTime;
           Direccion = new Vector2(Direccion.x, Direccion.y);
        }
        else
        {
            if (!inmolar)
            {
                colliders.SetActive(false);
                SendMessage("InmolarGordito");
                inmolar = true;
            }
        }

    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Bullets count only while the enemy is alive. The GranadaNew, Tnt and Bazoka tags pass
        // this test whatever __enemyDead is.
        if ((!__enemyDead && other.gameObject.tag == "Bullet") 
            || other.gameObject.tag == "GranadaNew" || other.gameObject.tag=="Tnt" || other.gameObject.tag=="Bazoka")
        {
            enemy.GetComponent<Collider2D>().enabled = false;
            for (int i = 0; i < activadorCircle.Length; i++)
            {
                activadorCircle[i].SetActive(false);
            }
            
            enemy.SendMessage("enemyDead");
            colliders.SetActive(false);
            __enemyDead = true;
        }
    }
   
}
