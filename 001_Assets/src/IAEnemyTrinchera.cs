/*
 * Runs a stationary trench enemy that turns its sprite toward the player and fires on a random
 * cooldown while the player is within rangoAtaque. Each Update, the name of the collider that a
 * linecast to the player hits first selects the sprite index spr, and the sprite is then taken
 * from the normal or fire array. A grenade or bullet overlap calls enemyDead, which plays a death
 * sound, disables the colliders and, when _caida is set, slides the body to a waypoint.
 */
using UnityEngine;
using System.Collections;

public class IAEnemyTrinchera : MonoBehaviour {
public Transform player;
public GameObject enemyBullet;
public float rotacionSpeed, distancia, rangoAtaque = 8.5f, speed = 1.5f;
private float dist;
private Vector2 Direccion;
private bool __enemyDead, fire, _disparando;
private float tiempo;
public Sprite[] spriteTrinchera;
public Sprite[] spriteTrincheraFire;
SpriteRenderer SPR;
SpriteRenderer SPRF;
private int spr;
private GameObject colliders;
public AudioSource muerteAudio;
public AudioClip[] clipMuerteAudio;
Animator trincheraAnimator;
public Transform waypoint;
public bool _caida;
bool __caida;
public AudioSource caidaPorrazo;
public AudioClip[] caida;
public AudioClip porrazo;

void Awake()
{
	_disparando   = false;
	__enemyDead   = false;
	fire          = false;
	__caida       = false;
	trincheraAnimator = GetComponent<Animator>();
	if(!player)
		player    = GameObject.FindWithTag ("PlayerWeapon").transform;

	SPR           = GetComponent<SpriteRenderer>();
	// SPR and SPRF are the same SpriteRenderer, so both arrays draw through one component.
	SPRF          = GetComponent<SpriteRenderer>();
	colliders     = transform.FindChild("Colliders Trincheras").gameObject;

	// Index 4 is the starting sprite, the same one E() selects.
	spr           = 4; 

	if(muerteAudio == null)
		muerteAudio = GetComponent<AudioSource>();

	if (clipMuerteAudio.Length == 0)
		Debug.Log ("Debes Añadir los Clip de Audio Muerte en el Inspector");

	float initialVolume = muerteAudio.volume;
	// The Inspector volume is scaled by the global music level; for example, 0.8 × 0.5 gives 0.4.
	float volume = initialVolume * VariablesGlobales.__music;
	muerteAudio.volume = volume; 

	// Detaching the waypoint keeps it fixed in the world while the enemy, its former parent,
	// slides toward it.
	if (_caida)
		waypoint.transform.parent = null;
}

void Update()
{
	// __caida becomes true 0.3 s after death, and the body then moves at speed units per second
	// until within 0.05 units of the waypoint.
	if (__enemyDead == true && __caida) 
	{
		if(Vector2.Distance(transform.position, waypoint.position) > 0.05f)
			transform.position = Vector2.MoveTowards(transform.position, waypoint.position, Time.deltaTime * speed);
	}

	if (Vector3.Distance(transform.position, player.transform.position) < rangoAtaque && PlayerPcAnimationManager._muerte != true) 
	{
		RaycastHit hit;
		
		if (Physics.Linecast (transform.position, player.position, out hit)) 
		{
			Debug.DrawLine (transform.position, hit.point, Color.red);
			
			// Each known collider name maps to a sprite index from 0 to 7; any other name leaves
			// spr as it was.
			switch(hit.collider.name)
			{
			case "A":
				A();
				break;
			case "B":
				B();
				break;
			case "C":
				C();
				break;
			case "D":
				D();
				break;
			case "E":
				E();
				break;
			case "DInvertido":
				DInvertido();
				break;
			case "CInvertido":
				CInvertido();
				break;
			case "BInvertido":
				BInvertido();
				break;
			default:
				break;
			}
		}
	}
	
	if (fire == false)
	{
		// Both arrays are indexed by spr, which reaches 8 after a death without _caida, so each
		// array needs at least nine entries.
		SPR.sprite = spriteTrinchera[spr];
	} 
	
	else
	{
		SPRF.sprite = spriteTrincheraFire[spr];
	}
	
	if (PlayerPcAnimationManager._muerte != true && __enemyDead != true) 
	{
		float dist = Vector2.Distance(transform.position, player.position); 
		if(dist<rangoAtaque)
		{
			if (_disparando == false)
			{
				disparar();
			}
		}
		
		else 
		{
			fire = false;
		}
	}
}

private void disparar()
{
	_disparando = true;
	dispararBullet();
}


private void dispararBullet()
{
	Instantiate(enemyBullet, new Vector3(transform.position.x, transform.position.y, 0) , Quaternion.identity);
	
	// The cooldown is 2 or 3 seconds, since the integer maximum is excluded.
	int i = Random.Range(2, 4);
	
	Invoke ("_disparandoFalse", i);
}


private void _disparandoFalse()
{
	_disparando = false;
}

private void fireOff()
{
	fire = false;
}

private void A()
{
	spr = 0;
}

private void B()
{
	spr = 1;
}

private void C()
{
	spr = 2;
}

private void D()
{
	spr = 3;
}

private void E()
{
	spr = 4;
}

private void DInvertido()
{
	spr = 5;
}

private void CInvertido()
{
	spr = 6;
}

private void BInvertido()
{
	spr = 7;
}
//colision muerte
//-----------------
private void OnTriggerStay2D(Collider2D other)
{
	if (other.gameObject.tag == "Granada" || other.tag == "Bullet")
	{
		enemyDead();
		SendMessage("SumarPuntos", 1);
		__enemyDead = true;
	} 
}

private void enemyDead()
{
	if(__enemyDead != true)
	{
		int i = Random.Range(0, clipMuerteAudio.Length);
		muerteAudio.clip = clipMuerteAudio[i];      
		muerteAudio.Play();

		if(_caida)
		{
			trincheraAnimator.enabled = true;
			SPR.sortingOrder = 211;
			Invoke("EjecutarAnimacionCaida", 0.3f);

			// A random fall clip plays first, and PlayPorrazo replaces it with the impact clip 0.5
			// s after death.
			int x = Random.Range(0, caida.Length);
			caidaPorrazo.clip = caida[x];
			caidaPorrazo.Play ();
			Invoke ("PlayPorrazo", 0.5f);
		}
	}

	// The sound and the fall run only on the first call; disabling colliders, retagging to Finish
	// and starting the coroutine happen on every call.
	GetComponent<CircleCollider2D>().enabled = false;
	colliders.SetActive (false);
	__enemyDead = true;
	tag = "Finish";

	StartCoroutine(pararScript());
}

private void PlayPorrazo()
{
	caidaPorrazo.Stop();
	caidaPorrazo.clip = porrazo;
	caidaPorrazo.Play ();
}

private void EjecutarAnimacionCaida()
{
	__caida = true;
}

IEnumerator pararScript()
{
	if(!_caida)
		spr = 8;

    yield return new WaitForSeconds(1.0f);

	// After one second the sorting order drops to 5, ending the 211 used during the fall.
	GetComponent<Renderer>().sortingOrder = 5;
}

private void Huir()
{

}

private void DesplazarEnemy()
{
}

private void PermisoGranada()
{
}
}
