/*
 * Runs a turret enemy. FireOn and FireOff open and close firing, a chain of timers spawns missile
 * bursts, and trigger hits wear the turret down until it dies. Once fireOn is set and the
 * Animator's salir bool is true, Update starts DispararMisil. That sets up a repeating Disparar,
 * which fires one missile, chains a second 0.2 s later and, off easy, a third. Each missile spawns
 * at an offset picked from the Animator's rotacion value, which the lettered methods set.
 * EnemyDead cancels every pending invoke, hides the colliders, disables this component and awards
 * a point through SendMessage.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TurretAnimationManagerIA : MonoBehaviour {

	// REFERENCIAS----------------------------------------------------
	private Animator enemyAnimador;
	private Transform player;
	// BOOLEANOS--------------------------------------
	private bool muertePlayer;
	private bool __enemyDead;
	private bool fireOn;
	private bool torretaOperativa;
	// GAMEOBJECTS-----------------------------------------
	private GameObject colliders;
	private GameObject enemy;
	public GameObject barraDamage;
	/// <summary>
	/// vidaTurret counts hits upward from 0; once it exceeds 9 the turret explodes.
	/// </summary>
	private int vidaTurret;
	public GameObject MisilPrefabs;
	public GameObject turretRojo;
	public bool turretBoss2;
	public GameObject plataforma;
	// AUDIO---------------------------------------------
	public AudioSource salirAudio;
	public AudioSource explosionAudio;
	public AudioSource impactoAudio;
	/// <summary>
	/// hecho makes salirAudio play only on the first FireOn.
	/// </summary>
	private bool hecho;
	//-------------------------------------
	void Awake() {
		if(!salirAudio || !explosionAudio || !impactoAudio) {
			Debug.Log("Añade Componente AudioSource en el Inspector");
		}
		enemyAnimador = GetComponent<Animator> ();
		if (!player) {
			// player is private, so this lookup always runs; without a PlayerWeapon-tagged object,
			// FindWithTag returns null and .transform throws.
			player = GameObject.FindWithTag ("PlayerWeapon").transform;
		}
		__enemyDead = false;
		hecho = false;
		fireOn = false;
		torretaOperativa = false;
		colliders = transform.FindChild ("Colliders").gameObject;
		enemy = gameObject;
		if (!turretRojo) {
			turretRojo = gameObject.transform.FindChild("Turret Rojo").gameObject;
		}
	}
	void Update() {
		// The IsInvoking guard keeps at most one pending DispararMisil while this condition holds
		// frame after frame.
		if (fireOn && enemyAnimador.GetBool ("salir") && !IsInvoking("DispararMisil")) {
			Invoke ("DispararMisil", 0f);
		}
	}
	void DispararMisil() {
		float spawnTime;
		if (VariablesGlobales.easy) {
			// Integer Random.Range excludes its max, so easy gives a burst interval of 2 or 3 s,
			// and otherwise it is always 2 s.
			spawnTime = Random.Range (2, 4);
		} else {
			spawnTime = Random.Range (2, 3);
		}
		// The interval is fixed when InvokeRepeating starts; later calls do nothing while Disparar
		// is still scheduled.
		if(!IsInvoking("Disparar") && fireOn) {
			InvokeRepeating ("Disparar", 0.1f, spawnTime);
		}
	}
	void Disparar() {
		if (!IsInvoking("DispararSegundoMisil") && fireOn) {
			// The second missile is scheduled before the first spawns; with the third, a non-easy
			// burst spans 0.4 s.
			Invoke ("DispararSegundoMisil", 0.2f);
			InstanciarMisil ();
		}
	}
	void DispararSegundoMisil() {
		InstanciarMisil ();
		if (!VariablesGlobales.easy && !IsInvoking("DispararTercerMisil") && fireOn) {
			Invoke ("DispararTercerMisil", 0.2f);
		}
	}
	void CancelInvokeDisparar() {
		fireOn = false;
		// The repeating Disparar is cancelled only when the explosion bool is clear.
		if (!enemyAnimador.GetBool ("explosion")) {
			CancelInvoke ("Disparar");
		}
	}
	void DispararTercerMisil() {
		InstanciarMisil ();
	}
	void FireOn() {
		if (!hecho) {
			salirAudio.Play ();
			hecho = true;
		}
		// Repeated FireOn calls while already firing schedule nothing new; DamageOn at 2 s shows
		// the damage bar, which lets hits count, and TorretaOn at 2.5 s lets missiles spawn.
		if (!fireOn) {
			Invoke ("TorretaOn", 2.5f);// EN EL ANIMADOR ESTA A 0.2 SEGUNDOS ANTERIORMENTE A FIREON
			// Y EL FLAP TARDA 2.7 SEGUNDOS EN SALIR COMPLETAMENTE
			Invoke ("DamageOn", 2f);
			fireOn = true;
		}
	}
	void DamageOn() {
		barraDamage.SetActive (true);
	}
	void TorretaOn() {
		torretaOperativa = true;
	}
	void FireOff() {
		if (fireOn) {
			fireOn = false;
			// Once the turret is operational, FireOff only clears fireOn; Disparar keeps
			// repeating, but every spawn path checks fireOn, so nothing fires.
			if (!torretaOperativa) {
				CancelInvokeDisparar ();
			} 
		}
	}
	// IMPACTO BALA O GRANADA en COLLIDER 2D----------------->
	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Bullet" || other.tag == "Granada" || other.tag == "Bazoka" || other.tag == "Tnt") {
			// Hits are ignored until DamageOn has activated the bar; each counted projectile is
			// destroyed and flashes turretRojo for 0.1 s.
			if (barraDamage.activeInHierarchy) {
				impactoAudio.Play ();
				Destroy (other.gameObject);
				turretRojo.SetActive (true);
				vidaTurret++;
				if (!IsInvoking ("TurretRojoFalse")) {
					Invoke ("TurretRojoFalse", 0.1f);
				}
				// Explosive tags kill outright: vidaTurret becomes 150, EnemyDead runs, and the
				// check below then also triggers TurretExplosion.
				if (other.tag == "Granada" || other.tag == "Bazoka" || other.tag == "Tnt") {
					vidaTurret = 150;
					EnemyDead ();
				}
				// For bullets, hits 1 to 9 update the bar and the tenth explodes the turret.
				if (vidaTurret <= 9) {
					barraDamage.SendMessage ("BarraDamageBullet", vidaTurret);
				}
				if (vidaTurret > 9) {
					TurretExplosion ();
				}
			}
		}
	}
	void TurretRojoFalse() {
		turretRojo.SetActive (false);
	}
	//----------------------------------------------
	void InstanciarMisil() {
		// Missiles also need the 2.5 s TorretaOn delay to have passed and the static
		// controlJugador flag to be set.
		if (fireOn && torretaOperativa && PlayerPcAnimationManager.controlJugador) {
			// The cast truncates the float, so only values whose integer part is 1 to 20 pick an
			// offset; 0 or anything else spawns nothing.
			int rotation = (int)enemyAnimador.GetFloat ("rotacion");
        
			switch (rotation) {

			case 20:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + -0.08f, transform.position.y + 0.44f), Quaternion.identity);
				break;
			case 19:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + -0.19f, transform.position.y + 0.39f), Quaternion.identity);
				break;
			case 18:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + -0.28f, transform.position.y + 0.31f), Quaternion.identity);	
				break;
			case 17:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + -0.34f, transform.position.y + 0.23f), Quaternion.identity);	
				break;
			case 16:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + -0.35f, transform.position.y + 0.07f), Quaternion.identity);
				break;
			case 15:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + -0.35f, transform.position.y + 0.04f), Quaternion.identity);
				break;
			case 14:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + -0.33f, transform.position.y + -0.06f), Quaternion.identity);
				break;
			case 13:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + -0.24f, transform.position.y + -0.16f), Quaternion.identity);
				break;
			case 12:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + -0.08f, transform.position.y + -0.24f), Quaternion.identity);
				break;
			case 11:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + 0.02f, transform.position.y + -0.24f), Quaternion.identity);
				break;
			case 10:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + 0.13f, transform.position.y + -0.22f), Quaternion.identity);
				break;
			case 9:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + 0.28f, transform.position.y + -0.16f), Quaternion.identity);
				break;
			case 8:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + 0.37f, transform.position.y + -0.06f), Quaternion.identity);
				break;
			case 7:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + 0.41f, transform.position.y + 0.04f), Quaternion.identity);
				break;
			case 6:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + 0.41f, transform.position.y + 0.055f), Quaternion.identity);
				break;
			case 5:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + 0.4f, transform.position.y + 0.2f), Quaternion.identity);
				break;
			case 4:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + 0.34f, transform.position.y + 0.3f), Quaternion.identity);
				break;
			case 3:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + 0.26f, transform.position.y + 0.37f), Quaternion.identity);
				break;
			case 2:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + 0.16f, transform.position.y + 0.42f), Quaternion.identity);
				break;
			case 1:
				Instantiate (MisilPrefabs, new Vector2 (transform.position.x + 0.03f, transform.position.y + 0.45f), Quaternion.identity);
				break;
			}
		}
	}
	void TurretExplosion() {
		EnemyDead ();
		if (!explosionAudio.isPlaying) {
			explosionAudio.Play ();
		}
		// Clears apagada and salir while setting explosion; ExplosionFalse resets explosion 0.2 s
		// later.
		enemyAnimador.SetBool ("explosion", true);
		enemyAnimador.SetBool ("apagada", false);
		enemyAnimador.SetBool ("salir", false);
		StartCoroutine (ExplosionFalse());
		barraDamage.SetActive (false);
		enemy.GetComponent<Collider2D> ().enabled = false;
		enemy.GetComponent<CircleCollider2D> ().enabled = false;
	}

	
	IEnumerator ExplosionFalse() {
		yield return new WaitForSeconds (0.2f);
		enemyAnimador.SetBool ("explosion", false);
	}
	//-----------------------------------------------------------------
	void A() {
		// A to K set rotacion 1 to 11 and _J to _B set 12 to 20, each only while firing and alive;
		// InstanciarMisil maps these values to spawn offsets.
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 1);
		}
	}
	void B() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 2);
		}
	}
	void C() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 3);
		}
	}
	void D() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 4);
		}
	}
	void E() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 5);
		}
	}
	void F() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 6);
		}
	}
	void G() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 7);
		}
	}
	void H() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 8);
		}
	}
	void I() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 9);
		}
	}
	void J() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 10);
		}
	}
	void K() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 11);
		}
	}
	void _J() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 12);
		}
	}
	void _I() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 13);
		}
	}
	void _H() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 14);
		}
	}
	void _G() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 15);
		}
	}
	void _F() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 16);
		}
	}
	void _E() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 17);
		}
	}
	void _D() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 18);
		}
	}
	void _C() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 19);
		}
	}
	void _B() {
		if (fireOn && !__enemyDead) {
			enemyAnimador.SetFloat ("rotacion", 20);
		}
	}
	/// <summary>
	/// This lower-case name forwards to EnemyDead, so messages using either name trigger the same
	/// death.
	/// </summary>
	void enemyDead() {
		EnemyDead ();
	}
	void EnemyDead() {
		// CancelInvoke with no argument drops every pending invoke on this component, including
		// the firing chain and TorretaOn, before pararAnimador is scheduled.
		CancelInvoke ();
		if (turretRojo.activeInHierarchy) {
			TurretRojoFalse ();
		}
		__enemyDead = true;
		GetComponent<Renderer> ().sortingOrder = 8;
		colliders.SetActive (false);
		enemy.GetComponent<TurretAnimationManagerIA> ().enabled = false;
		Invoke ("pararAnimador", 0.2f);
		tag = "Finish";
		// SendMessage delivers SumarPuntos to every component on this object that defines it.
		SendMessage ("SumarPuntos", 1);
	}
	void pararAnimador() {
		// Only a turret flagged turretBoss2 notifies its plataforma; otherwise this method does
		// nothing.
		if (turretBoss2) {
			plataforma.SendMessage ("TorretaDead");
		}

	}
	void Huir() {

	}
	void DesplazarEnemy() {
		
	}
}
