/*
 * Moves a basic enemy toward a target and fires enemyBullet on a cooldown while the player is
 * alive. A normal enemy chases the player and, once within distancia, switches its target to the
 * start point inicio; a specialEnemy shuttles between inicio and waypoint instead. Movement
 * happens only when a 3D linecast to the target hits something, and that hit decides between
 * re-aiming and drifting. Grenades kill it at once; bullets kill an unparented enemy at once and a
 * parented one after five hits. MovSpecial sets a global flag that makes every instance ignore
 * hits.
 */
using UnityEngine;

public class IAEnemyBasic : MonoBehaviour {

    public float rangoAtaque = 8.5f;

    public Transform player;
    public Transform inicio;
    public GameObject enemyBullet;
    public float VelocidadEnemigo;
    public float distancia;
    public GameObject enemy;
    private GameObject colliders;
    private bool _disparando;
    private bool __enemyDead;
    private bool movEspecial;
    private float tiempo;
    private Vector3 Direccion;
    private Transform objetivo;
    private int contador;
    public bool specialEnemy;
    public Transform waypoint;

    void Awake () {
	    if(!player)
        {
            // The fallback looks up the object tagged PlayerWeapon, not Player.
            player = GameObject.FindWithTag("PlayerWeapon").transform;
        }
        if (!enemy)
        {
            enemy = transform.gameObject;
        }
        _disparando = false;
        movEspecial = false;
        objetivo = inicio;
        colliders = transform.FindChild("Colliders").gameObject;
        contador = 0;
        // Detaching inicio keeps the return point where it was placed instead of moving with its
        // former parent.
        inicio.parent = null;
        if (!specialEnemy)
        {
            objetivo = player;
        }
        else
        {
            objetivo = waypoint;
        }

    }
	
	void Update () {
        if (!PlayerPcAnimationManager._muerte)
        {

            if (!movEspecial)
            {
                tiempo += Time.deltaTime;
                comprobarPlayerView();
                if (Vector2.Distance(transform.position, player.position) < distancia)
                {
                    if (!_disparando)
                    {
                        disparar();
                    }
                }
            }
        }
    }
    void comprobarPlayerView()
    {
        RaycastHit hit;
        // Shifting 1 by 9 and inverting gives a mask of every layer except layer 9, so the
        // linecast ignores that layer.
        LayerMask mask = 1 << 9;
        mask = ~mask;
        if (Physics.Linecast(this.transform.position, objetivo.position, out hit, mask))
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);

            // A hit on the target's own collider means a clear line, so the direction is
            // recomputed; a hit on anything else keeps the enemy drifting along its last
            // direction. If nothing is hit, the enemy does not move this frame.
            if (objetivo.GetComponent<Collider>() == hit.collider)
            {

                calcularDireccion();
            }
            else if (objetivo.GetComponent<Collider>() != hit.collider)
            {

                transform.position += Direccion * Time.deltaTime;
            }

        }
    }

    void calcularDireccion()
    {

        Direccion = objetivo.position - transform.position;
        Direccion.Normalize();
        // Direccion becomes a velocity in units per second: a target 3 units away with
        // VelocidadEnemigo 2 gives a unit vector times 2, then scaled by Time.deltaTime when
        // applied.
        Direccion *= VelocidadEnemigo;
        if (!PlayerPcAnimationManager._muerte)
        {
            perseguirObjetivo();
        }

    }

    void perseguirObjetivo()
    {
        if (!specialEnemy)
        {
            if(Vector2.Distance(this.transform.position, objetivo.transform.position)> distancia)
            {
                transform.position += Direccion * Time.deltaTime;
                // Converting through Vector2 sets the z component to 0 for later drifting.
                Direccion = new Vector2(Direccion.x, Direccion.y);
                if (!_disparando)
                {
                    if (objetivo == player)
                    {
                        disparar();
                    }
                }
            }
            else if(!specialEnemy)
            {
                // Once within distancia the enemy heads back to inicio, and nothing in this class
                // points objetivo at the player again.
                objetivo = inicio;
            }
        }
        else
        {
            if(Vector2.Distance(this.transform.position, objetivo.transform.position) > 0.2f)
            {
                transform.position += Direccion * Time.deltaTime;
                Direccion = new Vector2(Direccion.x, Direccion.y);
            }
            else
            {
                // The IsInvoking guard stops a new ObjetivoNuevo from being queued every frame
                // while the enemy waits at a point.
                if (!IsInvoking("ObjetivoNuevo"))
                {
                    Invoke("ObjetivoNuevo", 0.2f);
                }
            }
        }
    }

    void ObjetivoNuevo()
    {
        // Arriving at waypoint leaves it far from inicio, so the target becomes inicio; arriving
        // at inicio fails this test, and the target becomes waypoint.
        if (Vector2.Distance(this.transform.position, inicio.transform.position) > 1)
        {
            objetivo = inicio;
        }

        else if (Vector2.Distance(this.transform.position, waypoint.transform.position) > 1)
        {
            objetivo = waypoint;
        }
    }




    void disparar()
    {
        _disparando = true;
        dispararBullet();
    }

    void dispararBullet()
    {
        if (!movEspecial)
        {
            Instantiate(enemyBullet, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity);
            // The integer overload excludes the upper bound, so the cooldown is 3, 4 or 5 seconds.
            int randonTime = Random.Range(3, 6);
            Invoke("_disparandoFalse", randonTime);
        }
    }
    void _disparandoFalse()
    {
        _disparando = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // While the global _golpeEspecial flag is set, this instance ignores every hit.
        if (!VariablesGlobales._golpeEspecial)
        {
            if (other.gameObject.tag == "Granada" && !movEspecial)
            {
                enemy.GetComponent<Collider2D>().enabled = false;
                enemy.SendMessage("enemyDead");
                __enemyDead = true;
                colliders.SetActive(false);

            }
            if (!__enemyDead)
            {
                if (other.gameObject.tag == "Bullet" && !movEspecial)
                {
                    // With the counter starting at 0, a parented enemy absorbs five bullets and
                    // dies on the sixth through enemyDeadSpecial.
                    if (contador >= 5)
                    {
                        enemy.GetComponent<Collider2D>().enabled = false;
                        enemy.SendMessage("enemyDeadSpecial");
                        __enemyDead = true;
                        colliders.SetActive(false);
                    }
                    else if (transform.parent == null)
                    {
                        enemy.GetComponent<Collider2D>().enabled = false;
                        enemy.SendMessage("enemyDeadNormal");
                        __enemyDead = true;
                        colliders.SetActive(false);
                    }
                    else
                    {
                        contador = contador + 1;
                    }
                }
            }
        }
    }

    void MovSpecial()
    {
        // Setting the global flag affects every instance, because OnTriggerEnter2D checks it
        // first.
        VariablesGlobales._golpeEspecial = true;
        movEspecial = true;
    }

    void Huir()
    {
    }

    void PermisoGranada()
    {
    }

}
