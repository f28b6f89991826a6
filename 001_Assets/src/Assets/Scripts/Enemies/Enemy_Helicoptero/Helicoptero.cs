/*
 * Drives a helicopter enemy that stays idle until Despegar is received, then patrols sideways,
 * reversing each time it leaves a "TH" trigger, while easing toward a height above the player. A
 * line cast toward the player picks one of five facings stored in the "visor" animator float, and
 * periodic shots spawn from the matching fire point. Hits fill a damage counter; reaching
 * damageBullet runs enemyDead, which stops patrol and firing and lets the wreck sink.
 */
using UnityEngine;
using System.Collections;

public class Helicoptero : MonoBehaviour
{
	//Declarar las the variables start
	private Transform player;
	private Animator animador;
	
	/// <summary>
	/// Set only by Despegar; until then Update neither moves nor fires, and Animacion skips the
	/// facing check.
	/// </summary>
	private bool despegar;
	private bool seguimientoDead;
	private float deltayDead;

	private bool _moveHeliEjeZ;
	public float altura = -3.4f;

	private bool cambiarDireccion;
	
	public float speed;
	public float escala = 0.7f;

	private Animator animadorSombra;
	private Animator animadorDaño;

	private bool __enemyDead;
	
	private SpriteRenderer SPRDaño;
	private SpriteRenderer SPRSombra;
	
	private int contador;
	public int damageBullet = 1000;
	private GameObject barraDamage;

	public Transform[] firePos;
	/// <summary>
	/// True while a FireOn coroutine is waiting, so Update starts at most one shot cycle at a time.
	/// </summary>
	private bool disparar;
	public Transform firePrefabs;
	public Transform bombaPrefbs;
	
	public GameObject barril;

	public AudioSource motorAudio;
	public AudioSource explosionAudio;
	public AudioSource impactoAudio;
	//Declarar las the variables end
	
	void Awake()
	{
		//Inicializar las variables start
		despegar = false;
		cambiarDireccion = true;
		seguimientoDead = false;
		disparar = false;
		
		// Awake needs a Player-tagged object and children named Sombra, Daño and Barra Damage; if
		// one is missing, this method throws.
		player = GameObject.FindWithTag("Player").transform;
		animador = GetComponent<Animator>();
		
		animadorSombra = transform.FindChild("Sombra").GetComponent<Animator>();

		animadorDaño = transform.FindChild("Daño").GetComponent<Animator>();
		
		SPRDaño = animadorDaño.gameObject.GetComponent<SpriteRenderer>();
		SPRSombra = animadorSombra.gameObject.GetComponent<SpriteRenderer>();
		
		barraDamage = transform.FindChild("Barra Damage").gameObject;
		
		contador = 0;
		
		_moveHeliEjeZ = true;
		
		__enemyDead = false;
		//Inicializar las variables end
	}
	
	void Update()
	{
		if(despegar && !(__enemyDead))
		{	
			if(!(motorAudio.isPlaying))
			{
				motorAudio.loop = true;
				motorAudio.Play();
			}
			
			Seguimiento();
			
			if(!(disparar))
			{
				Fire();
			}
			
			// Shrinks by a quarter unit per second until at or below escala; going from 1.0 to the
			// default 0.7 takes about 1.2 seconds.
			if(transform.localScale.x > escala)
			{
				transform.localScale = new Vector2(transform.localScale.x-Time.deltaTime/4, transform.localScale.y-Time.deltaTime/4);
			}
		
			if(cambiarDireccion)
			{
				transform.Translate(transform.right*Time.deltaTime*speed);
			}
			else
			{
				transform.Translate(transform.right*Time.deltaTime*speed*-1);
			}
		}
		else if(__enemyDead)
		{
			// After death the helicopter no longer patrols or fires; it only sinks.
			SeguimientoDead();
		}
		
		Animacion();
	}
	
	/// <summary>
	/// Called by message; the repeat runs every 5 seconds on easy and every 3 otherwise, starting
	/// after 3 seconds, and nothing here cancels it.
	/// </summary>
	void DispararBomba()
	{
		if(VariablesGlobales.easy)
		{
			if(!(__enemyDead))
			{
				InvokeRepeating("DispararBombaOn",3,5);
			}
		}
		else
		{
			if(!(__enemyDead))
			{
				InvokeRepeating("DispararBombaOn",3,3);
			}
		}
	}
	
	void DispararBombaOn()
	{
		// The repeat keeps running after death, so this check is what stops the bombs.
		if(!(__enemyDead))
		{
			Instantiate(bombaPrefbs, transform.position, Quaternion.identity);
		}
	}
	
	void Fire()
	{
		disparar = true;
		StartCoroutine(FireOn());
	}
	
	IEnumerator FireOn()
	{
		if(VariablesGlobales.easy)
		{
			yield return new WaitForSeconds(3);
		}
		else
		{
			yield return new WaitForSeconds(2);
		} 
		
		if(!(__enemyDead))
		{
			// The facing float is truncated to an index into firePos, so firePos needs five
			// entries; any other value fires nothing.
			int valorVisor = (int) animador.GetFloat("visor");
		
			switch(valorVisor)
			{
				case 0:
				Instantiate(firePrefabs, firePos[0].position, Quaternion.identity);
				break;
				case 1:
				Instantiate(firePrefabs, firePos[1].position, Quaternion.identity);
				break;
				case 2:
				Instantiate(firePrefabs, firePos[2].position, Quaternion.identity);
				break;
				case 3:
				Instantiate(firePrefabs, firePos[3].position, Quaternion.identity);
				break;
				case 4:
				Instantiate(firePrefabs, firePos[4].position, Quaternion.identity);
				break;
			}
		}
		
		disparar = false;
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		//Gira cuando sale del triger.
		if(other.tag == "TH")
		{
			cambiarDireccion = !cambiarDireccion;
		}
	}
	
	void Izquierda() //Izquierda
	{
		animador.SetFloat("visor", 0);
		animadorSombra.SetFloat("visor", 0);
		animadorDaño.SetFloat("visor", 0);
	}
	
	void IzquierdaMenor() //Izquierda menor
	{
		animador.SetFloat("visor", 1);
		animadorSombra.SetFloat("visor", 1);
		animadorDaño.SetFloat("visor", 1);
	}
	
	void Abajo() //Abajo
	{
		animador.SetFloat("visor", 2);
		animadorSombra.SetFloat("visor", 2);
		animadorDaño.SetFloat("visor", 2);
	}
	
	void DerechaMenor() //Derecha menor
	{
		animador.SetFloat("visor", 3);
		animadorSombra.SetFloat("visor", 3);
		animadorDaño.SetFloat("visor", 3);
	}
	
	void Derecha() //Derecha
	{
		animador.SetFloat("visor", 4);
		animadorSombra.SetFloat("visor", 4);
		animadorDaño.SetFloat("visor", 4);
	}
	
	
	void Despegar()
	{
		despegar = true;
		
		animadorSombra.gameObject.SetActive(true);
		SPRSombra.enabled = true;
	}
	
	void Seguimiento()
	{
		// The target height is player y minus altura. With altura -3.4, the player at 0 and the
		// helicopter at 1, distancia is 2.4 and the helicopter climbs 3.6 units per second,
		// slowing as it nears.
		float distancia = player.position.y - transform.position.y - altura;
		
		if(_moveHeliEjeZ)
		{
			transform.Translate(0,distancia*Time.deltaTime*1.5f,0);
		}
	}
	
	void SeguimientoDead()
	{
		if(!(seguimientoDead))
		{
			// The player's height is sampled only once, on the first dead frame, and is then used
			// as the sinking target.
			deltayDead = player.localPosition.y;
			
			seguimientoDead = true;
		}
		
		if(transform.localPosition.y > deltayDead)
		{
			transform.Translate(0, deltayDead*Time.deltaTime/20*-1, 0);
		}
	}
	
	void Animacion()
	{
		RaycastHit hit;
		
		if(despegar && !(PlayerPcAnimationManager._muerte))
		{
			// Uses 3D physics; the first collider hit on the line to the player names the facing,
			// and an unknown name keeps the previous facing.
			if(Physics.Linecast(transform.position, player.position, out hit))
			{
				switch(hit.collider.name)
				{
					case "Izquierda":
					Izquierda();
					break;
					
					case "Izquierda Menor":
					IzquierdaMenor();
					break;
					
					case "Abajo":
					Abajo();
					break;
					
					case "Derecha Menor":
					DerechaMenor();
					break;
					
					case "Derecha":
					Derecha();
					break;
					
					default:
					break;
				}		
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if((other.gameObject.tag == "Granada" || other.gameObject.tag == "Bullet") && !(__enemyDead))
		{
			Impacto();

			Destroy(other.gameObject);
			
			if(other.tag == "Bullet")
			{
				// With the default damageBullet of 1000, it takes 100 bullets or 10 grenades, or a
				// mix such as 50 bullets and 5 grenades.
				contador = contador + 10;
			}
			
			if(other.tag == "Granada")
			{
				contador = contador + 100;

				if(!(impactoAudio.isPlaying))
				{
					impactoAudio.Play();
				}
			}
			
			if(contador >= damageBullet)
			{
				gameObject.tag = "Enemy";
				barraDamage.SetActive(false);
				
				enemyDead();
			}
			else
			{
				barraDamage.SendMessage("BarraDamageBullet", contador);
			}
		}
	}
	
	void Impacto()
	{
		// A flash that is already pending is not extended, so rapid hits give a single 0.1-second
		// flash.
		if(!(IsInvoking("FinImpacto")))
		{
			SPRDaño.enabled = true;
			Invoke("FinImpacto", 0.1f);
		}
	}
	
	void FinImpacto()
	{
		SPRDaño.enabled = false;
		
		if(__enemyDead)
		{
			SPRSombra.enabled = false;
		}
	}
	
	void FinAnimadores()
	{
		animadorDaño.enabled = false;
		animadorSombra.enabled = false;
		animador.enabled = true;
	}
	
	void enemyDead()
	{
		if(!(explosionAudio.isPlaying))
		{
			motorAudio.loop = false;
			motorAudio.Stop();

			explosionAudio.Play();
		}
		
		// The dead flag is set before FinImpacto so that call also hides the shadow sprite.
		__enemyDead = true;
		
		FinImpacto();
		FinAnimadores();
		
		GetComponent<SpriteRenderer>().sortingOrder = 5;
		
		animador.SetBool("explosion", true);
	
		gameObject.tag = "Finish";
		
		barril.SetActive(true);
	}
	
	

	void Huir()
	{
	}

	void DesplazarEnemy()
	{
	}
}
