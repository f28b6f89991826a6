/*
 * Turret sprite controller on a child of a tank. Each frame it copies the parent Animator's
 * "rotacion" code into its own Animator and shows sprite[code - 1]. The exception is a single spin
 * ("ruleta"), started by PlayerPerdido, that steps through every sprite and back to the stored
 * facing. On an object named "Torreta" it also counts player bullets and, after enough hits,
 * triggers an explosion that disables the parent's Animator, AI and animation manager, then later
 * sends ApagarObjeto to the parent.
 */
using UnityEngine;
using Rewired;

public class EnemyTanqueRotacionFire : MonoBehaviour {
    public Animator enemyTanqueAnimator;
    GameObject enemyParent;
    public Animator enemyAnimator;
    public Sprite[] sprite;
    SpriteRenderer SPR;
    float rotacion;
    int intRotacion;
    private bool __enemyDead;
	private int contador;
	public GameObject barraDamage;
    private bool ruleta;
    private bool hecho2;
    private bool hecho3;
    private bool playerPerdido;
    /// <summary>
    /// Holds the last facing code that was followed; the spin ends once it counts back up to this
    /// value.
    /// </summary>
    private int almacen;
    
	
	void Awake () {
        enemyParent = transform.parent.gameObject;
        enemyTanqueAnimator = enemyParent.GetComponent<Animator>();
        enemyAnimator = GetComponent<Animator>();
        SPR= GetComponent<SpriteRenderer>();
        __enemyDead = false;
        contador = 0;
        ruleta = false;
        hecho2 = false;
        hecho3 = false;
        playerPerdido = false;
        almacen = 0;

    }
	
	void Update () {
        if (!ruleta || hecho2)
        {
            rotacion = enemyTanqueAnimator.GetFloat("rotacion");
            enemyAnimator.SetFloat("rotacion", rotacion);
            intRotacion = (int)rotacion;
            // Codes start at 1, so code n shows sprite[n - 1]. A code of 0, or one above
            // sprite.Length, indexes outside the array.
            SPR.sprite = sprite[intRotacion - 1];
            almacen = intRotacion;
        }

    }
    void PlayerPerdido()
    {
        playerPerdido = true;
        Invoke("PlayerPerdidoFalse",0.4f);
        // Starts the spin only when it is not already running: the first step comes after 0.8 s,
        // then one every 0.2 s. hecho2 is never cleared, so once a spin finishes, Ruleta does
        // nothing more.
        if(!ruleta)
        {
            CancelInvoke("Ruleta");
            InvokeRepeating("Ruleta",0.8f,0.2f);
            ruleta= true;
        }
    }
    void PlayerPerdidoFalse()
    {
        playerPerdido = false;
    }
     
    void Ruleta()
    {
        
        // Trace with 16 sprites and a stored code of 5: the ticks show sprite[5] to sprite[15],
        // then the third branch resets rotacion to 0. Next, sprite[0] to sprite[4] play, and
        // reaching 5 ends the spin so Update resumes following the parent.
        if (ruleta && !hecho2) {
            if (rotacion < sprite.Length && !hecho3 && ((!__enemyDead) && enemyAnimator.isActiveAndEnabled))
            {
                enemyAnimator.SetFloat("rotacion", rotacion);
                intRotacion = (int)rotacion;
                SPR.sprite = sprite[intRotacion];
                rotacion += 1;
            }
            else if (rotacion < almacen && hecho3 && ((!__enemyDead) && enemyAnimator.isActiveAndEnabled))
            {
                enemyAnimator.SetFloat("rotacion", rotacion);
                intRotacion = (int)rotacion;
                SPR.sprite = sprite[intRotacion];
                rotacion += 1;
                if (rotacion >=almacen)
                {
                    ruleta = false;
                    hecho2 = true;
                }
            }
            else if (ruleta && !hecho3 && !__enemyDead)
            {
                rotacion = 0;
                hecho3 = true;
            }
            
        }
    }

    void animarFire()
    {
        // Firing within 0.4 s of PlayerPerdido is skipped, and firing during a spin ends that spin
        // immediately.
        if (!playerPerdido)
        {
            enemyAnimator.enabled=true;
            this.enemyAnimator.SetBool("fire", true);
        }
        if (ruleta){
            hecho2 = true;
            hecho3 = true;
        }
    }
    void animarFireOff()
    {
        this.enemyAnimator.SetBool("fire", false);
        if (this.gameObject.name!="Torreta")
        {
            // Only the object named Torreta keeps its Animator running after firing.
            this.enemyAnimator.enabled = false;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (transform.name == "Torreta")
        {
            if (other.gameObject.tag == "Bullet" || other.gameObject.tag == "BulletEnemy")
            {
                Destroy(other.gameObject);
            }
            // Hits 1 to 10 raise contador and update the damage bar. The eleventh hit, which
            // arrives with contador already at 10, kills the turret.
            if (!__enemyDead && other.gameObject.tag == "Bullet")
            {
                if (contador >= 10)
                {
                    this.gameObject.tag = "Untagged";
                    GetComponent<PolygonCollider2D>().enabled = false;
                    enemyDead();
                    barraDamage.SetActive(false);
                    
                    __enemyDead = true;
                }
                else
                {
                    contador++;
                    barraDamage.SendMessage("BarraDamageBullet", contador);
                   
                }
            }
        }
    }
    void enemyDead()
    {
        this.enemyAnimator.SetBool("explosion", true);
        enemyTanqueAnimator.enabled = false;
        enemyTanqueAnimator.gameObject.GetComponent<IAEnemyTanque>().enabled = false;
        enemyTanqueAnimator.gameObject.GetComponent<EnemyTanqueAnimationManager>().enabled = false;
        // After 2 seconds the parent is told by name to run ApagarObjeto.
        Invoke("ApagarObjeto", 2f);
    }
    void ApagarObjeto()
    {
        enemyTanqueAnimator.gameObject.SendMessage("ApagarObjeto");
    }
}
