using UnityEngine;

public class IaEnemyTrincheraBunkerUP : MonoBehaviour
{
	public Transform player;     //player de la escena
	public GameObject enemyBullet;    //bala del enemigo
	public float rotacionSpeed;     //rotacion del turret
	public float distancia;     //distancia del enemigo
	private bool __enemyDead;      //komprobar si el enemy a muerto                                            

	private bool _disparando;        //indica estado de disparo
	private float tiempo;

	private Vector2 Direccion;
	SpriteRenderer SPR;
	private GameObject colliders;

	public float rangoAtaque = 8.5f;    //Esta variable indica la distancia de ataque que usaremos
	public int frecuenciaMinima = 3;      //Numero minimo de tiempo que esperara antes de volver a disparar
	public int frecuenciaMaxima = 5;      //Numero maximo de tiempo que esperara antes de volver a disparar

	Animator enemyTrincheraUpAnimator;

	void Awake ()
	{
		_disparando = false;
		__enemyDead = false;

		//obtener referencia del player
		if (!player) {
			// When no player is assigned, an object tagged Player must exist in the scene.
			player = GameObject.FindWithTag ("Player").transform;
		} //fin if-else

		//inicializar referencias
		SPR = GetComponent<SpriteRenderer> ();
		colliders = transform.FindChild ("Colliders Trincheras").gameObject;
		enemyTrincheraUpAnimator = GetComponent <Animator>();

	} //fin Awake
	void Update ()
	{
		
		if (!PlayerPcAnimationManager._muerte && !__enemyDead) {
		// Unlike the lower bunker, leaving the range resets nothing here.
		if (Vector2.Distance (transform.position, player.position) < rangoAtaque) {
			
				if (!_disparando) {
					disparar ();	
				}

			}

		} //fin-if_muerte
	}// fin Update



	void disparar ()
	{		

		enemyTrincheraUpAnimator.SetBool ("disparo", true);
		Invoke ("DisparoFalse", 0.1f);

		//establecer indicador
		_disparando = true;

		//disparar bala
		dispararBullet ();

	} //fin disparar

	void DisparoFalse(){

		// Leaves disparo set once the enemy is dead, the Animator is off, or caida is set.
		if (!__enemyDead && enemyTrincheraUpAnimator.enabled && !enemyTrincheraUpAnimator.GetBool ("caida")) {
			enemyTrincheraUpAnimator.SetBool ("disparo", false);

		}

	}

	void dispararBullet ()
	{

		//crear bala
		Instantiate (enemyBullet, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity);



		// The defaults 3 and 5 give a 3-5 s wait. The +1 is needed because the int Range excludes
		// its max.
		int tiempoDeEspera = Random.Range (frecuenciaMinima, frecuenciaMaxima + 1);

		Invoke ("_disparandoFalse", tiempoDeEspera);

	} //fin dispararBullet

	void _disparandoFalse ()
	{		
		//desactivar indicador de disparo
		_disparando = false;

	} //fin _disparandoFalse

	/// <summary>
	/// A to E unflip the sprite and the Invertido ones flip it. valor 0-7 picks the pose.
	/// </summary>
	void A(){
		if (SPR.flipX) {

			SPR.flipX = false;
		}
		enemyTrincheraUpAnimator.SetFloat ("valor", 0);
	}

	void B(){

		if (SPR.flipX) {

			SPR.flipX = false;
		}
		enemyTrincheraUpAnimator.SetFloat ("valor", 1);
	}

	void C(){
		if (SPR.flipX) {

			SPR.flipX = false;
		}
		enemyTrincheraUpAnimator.SetFloat ("valor", 2);
	}

	void D(){
		if (SPR.flipX) {

			SPR.flipX = false;
		}
		enemyTrincheraUpAnimator.SetFloat ("valor", 3);
	}

	void E(){
		if (SPR.flipX) {

			SPR.flipX = false;
		}
		enemyTrincheraUpAnimator.SetFloat ("valor", 4);
	}

	void DInvertido(){

		if (!SPR.flipX) {

			SPR.flipX = true;
		}
		enemyTrincheraUpAnimator.SetFloat ("valor", 5);
	}

	void CInvertido(){

		if (!SPR.flipX) {

			SPR.flipX = true;
		}
		enemyTrincheraUpAnimator.SetFloat ("valor", 6);
	}

	void BInvertido()
	{

		if (!SPR.flipX) {

			SPR.flipX = true;
		}
		enemyTrincheraUpAnimator.SetFloat ("valor", 7);
	}
	void OnTriggerStay2D (Collider2D other)
	{

		// OnTriggerStay2D keeps firing during contact. The tag check in enemyDead limits the death
		// steps to one run.
		if (other.gameObject.tag == "Granada") {
			enemyDead ();	
			__enemyDead = true;
		}
	}


	void enemyDead ()
	{	
		// Only an Untagged object goes through this. Afterwards Update stops shooting through
		// __enemyDead.
		if (this.gameObject.tag == "Untagged") {
			colliders.SetActive (false);	
			__enemyDead = true;
			this.gameObject.tag = "Finish";
		}


	}


}
