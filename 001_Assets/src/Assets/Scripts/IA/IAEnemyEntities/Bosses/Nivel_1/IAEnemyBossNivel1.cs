/*
 * Runs a stationary boss cannon that fires once the player is within rangoAtaque or once it has
 * been activated, and that dies after enough bullet or grenade damage. Update starts a shot
 * through disparar, which briefly enables the Animator for the firing state and then disables it,
 * so Update falls back to drawing the standby sprite chosen by spr. The same spr index picks the
 * bullet spawn point in InstanciarBulletCanion. On death, enemyDead plays the explosion and
 * schedules _pararAnimador, which notifies the Boss Control object, fixes the final sprite and
 * switches this component off.
 */
using UnityEngine;


public class IAEnemyBossNivel1 : MonoBehaviour {

	private Animator animador;

	public Transform player;
	public GameObject enemyBulletPref;
	public float rangoAtaque = 8.5f;

	public float rotacionSpeed;
	public float distancia;
	private GameObject bunkerRojo;
	public GameObject bunkerAmarillo;
	/// <summary>
	/// Set once death has been handled; blocks further damage and shooting.
	/// </summary>
	private bool __enemyDead;
	private bool _disparando;
	private float tiempo;
	/// <summary>
	/// Current aim index, 0 to 10, starting at 8; it selects both the standby sprite and the bullet
	/// spawn point.
	/// </summary>
	private int spr = 8;
	/// <summary>
	/// Accumulated damage compared against damageBullet; bullets add 1 and grenades add 5.
	/// </summary>
	private int contador;
	public int damageBullet = 20;
	private Collider2D _collider;
	public float animationTime;
	public GameObject ondaExpansivaPP;
	private Vector2 Direccion;
	public Sprite[] spriteCanionStandby;
	private SpriteRenderer SPR;
	private GameObject colliders;
	public Transform explosionPref;
	private GameObject bossControl;
	public Sprite spriteFinExplosion;
	public GameObject humoPref;
	public GameObject barraDamage;
	public AudioSource explosionAudio;
	public AudioSource impactoAudio;
	public GameObject[] restos;
	public GameObject restosExplosion;

	/// <summary>
	/// Once true, the cannon fires at any player distance; it is set by a grenade hit or by
	/// Activar.
	/// </summary>
	private bool activo;

	void Awake () {
		if(!ondaExpansivaPP || !explosionPref)
		{
			Debug.Log("Debes de añadir el objeto en el inspector");
		}
		_collider = GetComponent <Collider2D>();
		animador = GetComponent <Animator> ();
		bunkerRojo = transform.FindChild("Canion Boss Rojo").gameObject;
		contador = 0;
		_disparando = false;
		__enemyDead = false;
		if (!player){
			player = GameObject.FindWithTag("Player").transform;
		}
		SPR = GetComponent<SpriteRenderer>();
		colliders = transform.FindChild("Colliders Trincheras").gameObject;
		bossControl = GameObject.Find("Boss Control");

		if(!barraDamage)
		{
			Debug.Log("Añade Barra Damage a Cañon Boss");
		}

		activo = false;
	}
	
	void Update () 
	{

		// While the Animator is off, the sprite is set by hand from spr, so the cannon keeps its
		// last aim pose between shots.
		if(animador.enabled == false)
		{
			SPR.sprite = spriteCanionStandby[spr];
		}

		if(!PlayerPcAnimationManager._muerte && !__enemyDead)
		{
			if (Vector2.Distance (transform.position, player.position) < rangoAtaque || activo) 
			{
				if(!_disparando)
					disparar ();

			} 
		
		}
	
	}

	void OnTriggerEnter2D(Collider2D other){

		if (other.gameObject.tag == "Bullet") 
		{ 
			Destroy (other.gameObject); 
		}
		if (!__enemyDead && other.gameObject.tag == "Bullet") 
		{
			int ran = Random.Range(0,restos.Length);
			Instantiate(restos[ran]);
			impactoAudio.Play();
			bunkerRojo.SetActive (true);
			Invoke("bunkerRojoFalse", 0.1f);
			// The check runs before the increment, so with damageBullet 20, twenty hits bring
			// contador to 20 and the 21st hit kills.
			if (contador >= damageBullet) {
				GetComponent<AudioSource>().Play ();
				gameObject.tag = "Enemy";
			ExplosionBoss();
			enemyDead ();
			__enemyDead = true;
		} else 
		{
			contador++;
			barraDamage.SendMessage("BarraDamageBullet",contador);
		}

		}  
		else if (other.gameObject.tag == "GranadaNew") {

			if(activo == false)
			{
				activo = true;
			}

			if(explosionAudio.isPlaying == false)
				explosionAudio.Play ();
			Instantiate (explosionPref,new Vector2(transform.position.x,transform.position.y), Quaternion.identity);
			Destroy (other.gameObject);
			// The death check runs right after adding 5, so with damageBullet 20, four grenades
			// from zero kill (5, 10, 15, 20).
			contador = contador + 5;
			if(barraDamage.activeInHierarchy)
			barraDamage.SendMessage("BarraDamageBullet",contador);

			 if (contador >= damageBullet) 
			{
				if(explosionAudio.isPlaying == false)
					explosionAudio.Play ();
				gameObject.tag = "Enemy";
				ExplosionBoss();
				enemyDead ();
				__enemyDead = true;
			}
			if(bunkerAmarillo)
			{
				bunkerAmarillo.SetActive(false);
			}
		}
	}
	void Activar()
	{
		activo = true;
	}
	void ExplosionBoss()
	{
		explosionAudio.Play ();
		animador.SetBool ("explosion",true);
		ondaExpansivaPP.SetActive (true);
		_collider.enabled = false;
	}
	void bunkerRojoFalse()
	{
		bunkerRojo.SetActive (false);
	}
	void bunkerAmarilloTrue()
	{
		bunkerAmarillo.SetActive(true);
	}
	void bunkerAmarilloFalse()
	{
		bunkerAmarillo.SetActive(false);
	}

	void disparar()
	{
		// _disparando stays true until _disparandoFalse runs after the random delay, so Update
		// cannot start another shot meanwhile.
		_disparando = true;
		animador.enabled = true;
		dispararBullet ();
		pararAnimador();

	}

	void dispararBullet()
	{
		InstanciarBulletCanion();

		// Delay before the next shot is 3 to 6 seconds on easy and 2 to 5 otherwise.
		float _randomTime=0;
		if(VariablesGlobales.easy)
		{
			_randomTime = Random.Range(3f, 6f);

		}else
		{
			_randomTime = Random.Range(2f, 5f);

		}
			Invoke("_disparandoFalse", _randomTime);
	}

	/// <summary>
	/// Holds the fire flag for 0.2 s, then PararAnimador clears it and disables the Animator so
	/// Update shows the standby sprite again.
	/// </summary>
	void pararAnimador()
	{
		animador.SetBool ("fire", true);
		Invoke("PararAnimador", 0.2f);
	}
	void PararAnimador()
	{
		animador.SetBool ("fire", false);
		animador.enabled = false;
	}

	void _disparandoFalse()
	{
		animador.SetBool ("fire", false);
		_disparando = false;
		
	}
	/// <summary>
	/// Each of these setters stores an aim index in spr and passes it to the Animator's rotacion
	/// parameter.
	/// </summary>
	private void A()
	{		
			spr = 0;
		animador.SetFloat("rotacion", spr);
	}

	private void B()
	{
				spr = 1;
		animador.SetFloat("rotacion", spr);
	}
	private void C()
	{
			spr = 2;
		animador.SetFloat("rotacion", spr);
	}
	private void D()
	{
			spr = 3;
		animador.SetFloat("rotacion", spr);
	}
	private void E()
	{
			spr = 4;
		animador.SetFloat("rotacion", spr);
	}
	private void F()
	{
			spr = 5;
		
		animador.SetFloat("rotacion", spr);
	   }
	private void EInvertido()
	{
				spr = 6;
		animador.SetFloat("rotacion", spr);
	}
	private void DInvertido()
	{
				spr = 7;
		animador.SetFloat("rotacion", spr);
	}
	private void CInvertido()
	{
				spr = 8;
		animador.SetFloat("rotacion", spr);
	}
	private void BInvertido()
	{
				spr = 9;
		animador.SetFloat("rotacion", spr);
	}
	private void AInvertido()
	{
				spr = 10;
		animador.SetFloat("rotacion", spr);
	}
	private void enemyDead()
	{
		if(explosionAudio.isPlaying == false)
				explosionAudio.Play ();
		animador.enabled = true;
		if(bunkerAmarillo)
		{
			bunkerAmarillo.SetActive(false);
		}
		colliders.SetActive (false);
		SendMessage ("SumarPuntos",1);
		__enemyDead = true;
		animador.SetBool ("explosion",true);
		// Final cleanup waits animationTime so the explosion animation can play first.
		Invoke ("_pararAnimador",animationTime);

		// Spawns every debris prefab once, on top of the single random one spawned per bullet hit.
		for (int i = 0; i < restos.Length; i++) {
			Instantiate(restos[i]);
		}
		Instantiate(restosExplosion);
		humoPref.SetActive (true);
		barraDamage.SetActive (false);
	}
	void _pararAnimador()
	{
		bossControl.SendMessage ("Canion");
		gameObject.tag = "Finish";
		animador.enabled = false;
		SPR.sortingOrder = 6;
		// Keeps the sprite if the animation ended on the Explosion_BigBoss_11 frame; otherwise
		// forces spriteFinExplosion.
		if(SPR.sprite.name != "Explosion_BigBoss_11")
			SPR.sprite = spriteFinExplosion;
		GetComponent<IAEnemyBossNivel1>().enabled =false;
	}

	void InstanciarBulletCanion()
	{

		// Spawn points are fixed world coordinates, not offsets from transform, with one per aim
		// index; an spr outside 0 to 10 spawns nothing.
		switch(spr) {
		
		case 10:
			Instantiate(enemyBulletPref, new Vector2(1.06f, 76.63f), Quaternion.identity);	
			break;
		case 9:
			Instantiate(enemyBulletPref, new Vector2(0.97f, 76.52f), Quaternion.identity);	
			break;
		
		case 8:
			Instantiate(enemyBulletPref, new Vector2(0.77f, 76.38f), Quaternion.identity);	
			break;
		case 7:
			Instantiate(enemyBulletPref, new Vector2(0.5f, 76.31f), Quaternion.identity);	
			break;
		
		case 6:
			Instantiate(enemyBulletPref, new Vector2(0.28f, 76.27f), Quaternion.identity);	
			break;
		case 5:
			Instantiate(enemyBulletPref, new Vector2(0.05f, 76.25f), Quaternion.identity);	
			break;
		case 4:
			Instantiate(enemyBulletPref, new Vector2(-0.19f, 76.28f), Quaternion.identity);	
			break;
		case 3:
	            Instantiate(enemyBulletPref, new Vector2(-0.39f, 76.31f), Quaternion.identity);	
			break;
		case 2:
			Instantiate(enemyBulletPref, new Vector2(-0.68f, 76.39f), Quaternion.identity);	
			break;
		case 1:
			Instantiate(enemyBulletPref, new Vector2(-0.89f, 76.51f), Quaternion.identity);	
			break;
		case 0:
			Instantiate(enemyBulletPref, new Vector2(-1f, 76.59f), Quaternion.identity);	
			break;
		}
	
	}
void Huir(){
}
}
