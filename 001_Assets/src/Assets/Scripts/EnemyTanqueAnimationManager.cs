/*
 * Animation controller for a tank-style enemy, driven by messages sent by name. Awake caches the
 * player, its own Animator and the damage-bar child, plus the turret child on an object named
 * "Enemy Tanque". It then starts with facing code 8 and scales the explosion volume by the saved
 * fx setting. The animar* methods toggle the "armar" and "run" bools, the lettered methods write
 * one of sixteen facing codes to "rotacion", and enemyDead runs the explosion sequence that hides
 * the children, scores a point and freezes the Animator.
 */
using UnityEngine;

public class EnemyTanqueAnimationManager : MonoBehaviour {
    public Animator enemyAnimador;
    public Transform player;
    /// <summary>
    /// Not serialized, so it is null in Awake and becomes this component's own GameObject.
    /// </summary>
    GameObject enemy;
    public float distancia;
    private bool __enemyDead;
	private GameObject barraDamage;
   	private GameObject enemyRotation;
    public AudioSource explosion;
    public GameObject ondaExpansiva;
    public float timeAnimation=0.4f;

    void Awake () {
        if (!player)
        {
            player = GameObject.FindWithTag("Player").transform;

        }
        if(!enemy)
        {   
            enemy = transform.gameObject;
        }
        enemyAnimador = GetComponent<Animator>();
        __enemyDead = false;
		// Child lookups use exact names. If there is no "Barra Damage" child, the lookup returns
		// null and reading .gameObject throws.
		barraDamage = transform.FindChild("Barra Damage").gameObject;
		if (this.gameObject.name == "Enemy Tanque")
       	{
			enemyRotation = transform.FindChild("Enemy Tanque Rotacion Fire").gameObject;
		}
		// Code 8 is the value H writes, so the tank starts in that facing.
		enemyAnimador.SetFloat ("rotacion", 8);
        float volumen = explosion.volume;
        // PlayerPrefs.GetFloat returns 0 for a key that was never saved, which mutes the
        // explosion. For example, volume 0.8 with fx 0.5 becomes 0.4.
        float volumenFx = volumen * PlayerPrefs.GetFloat("fx");
        explosion.volume = volumenFx;
		
	}

    void animarRun()
    {
        this.enemyAnimador.SetBool("armar", false);
       	// Only the object named "Enemy Tanque" uses the run bool; other objects only toggle armar.
       	if (this.gameObject.name == "Enemy Tanque")
       	{
		    this.enemyAnimador.SetBool("run", true);
		}
  
    }
    void animarRunOff()
    {
         if (this.gameObject.name == "Enemy Tanque")
       {
        this.enemyAnimador.SetBool("run", false);
       }
    }
    void animarArmar()
    {
        this.enemyAnimador.SetBool("armar", true);
        if (this.gameObject.name == "Enemy Tanque")
        {
            this.enemyAnimador.SetBool("run", false);
        }
    }
    void animarArmarOff()
    {
        this.enemyAnimador.SetBool("armar", false);
    }
    void A()
    {
        // Facing changes only while the player is strictly farther than distancia, so inside that
        // radius the last facing is held.
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 1f);
        }
    }
    void B()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 2);
        }
    }
    void C()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 3);
        }
    }
    void D()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 4);
        }
    }
    void E()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 5);
        }
    }
    void F()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 6f);
        }
    }
    void G()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 7);
        }
    }
    void H()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 8);
        }
    }
    /// <summary>
    /// Inverted codes count down from the top: A is 1 and AInvertido 16, H is 8 and HInvertido 9,
    /// so each pair sums to 17.
    /// </summary>
    void AInvertido()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 16);
        }
    }
    void BInvertido()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 15);
        }
    }
    void CInvertido()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 14);
        }
    }
    void DInvertido()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 13);
        }
    }
    void EInvertido()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 12);
        }
    }
    void FInvertido()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 11f);
        }
    }
    void GInvertido()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 10);
        }
    }
    void HInvertido()
    {
        if (!__enemyDead && Vector3.Distance(transform.position, player.position) > distancia)
        {
            this.enemyAnimador.SetFloat("rotacion", 9f);
        }
    }
    void enemyDead()
    {
        // Notifies the other components on this object by method name before the death state is
        // applied.
        this.SendMessage("RunOff");
		barraDamage.SetActive(false);
		if (this.gameObject.name == "Enemy Tanque")
   		{
			enemyRotation.SetActive(false);
		}
        __enemyDead = true;
        GetComponent<Renderer>().sortingOrder = 8;
        enemy.GetComponent<IAEnemyTanque>().enabled = false;

        explosion.Play();
        this.enemyAnimador.SetBool("run", false);
        this.enemyAnimador.SetBool("explosion", true);
        // enemy is this same object, so this line disables the current component.
        enemy.GetComponent<EnemyTanqueAnimationManager>().enabled = false;
         
        Invoke("pararAnimador", this.timeAnimation);
        // The wreck is retagged Finish, and one point is sent as SumarPuntos to the components on
        // this object.
        tag = "Finish";
        SendMessage("SumarPuntos", 1);
        if (this.gameObject.name == "Enemy Tanque")
        {
            ondaExpansiva.SetActive(true);
        }
    }
	
	void pararAnimador()
	{
		// Freezes the explosion at whatever frame it has reached after timeAnimation seconds, and
		// disables the AI component again.
		enemy.GetComponent<Animator>().enabled = false;
        enemy.GetComponent<IAEnemyTanque>().enabled = false;
	}
}
