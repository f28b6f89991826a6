/*
 * Tracks damage to a bunker and plays its destruction. Bullet hits flash the red child and
 * schedule BunkerRojoFalse, which is where the damage counter actually rises. Grenade and Bazoka
 * hits destroy the bunker at once. enemyDead hides the inner enemies, swaps to the dead collider,
 * starts the explosion, and schedules the fallen trenches with burning enemies and the animator
 * stop.
 */
using UnityEngine;

public class IAEnemyBunker2Animation : MonoBehaviour {

	private bool __enemyDead;

	private Animator enemyAnimator;
	public GameObject[] enemyBunker;
	public GameObject bunkerAmarillo;
	public GameObject bunkerRojo;
	private int contador;
	public int damageBullet = 10;
	private GameObject barraDamage;
	public PolygonCollider2D colider;
	public PolygonCollider2D colliderEnemyDead;
	public AudioSource impacto;
	public AudioSource explosion;
	public GameObject ondaExpansiva;
	public GameObject[] trincheraCaida;
	public GameObject[] enemyArdiendo;
	private bool hecho;

	void Awake () {
		enemyAnimator = GetComponent<Animator> ();
		contador = 0;
		barraDamage = transform.FindChild ("Barra Damage").gameObject;
		hecho = false;
	}
	void BunkerRojoFalse()
	{
		contador = contador+1;
		bunkerRojo.SetActive (false);
	}
	void Dañado()
	{

	}


	void OnTriggerEnter2D(Collider2D other) {

		
		if (!__enemyDead &&   other.gameObject.tag == "Bullet") 
		{
					impacto.Play();
					bunkerRojo.SetActive (true);
					// Skipping the call when a flash is already pending means hits inside the same
					// 0.1 s window add only one point of damage.
					if(!IsInvoking("BunkerRojoFalse"))
						Invoke("BunkerRojoFalse", 0.1f);
			// contador is compared before the pending increment, so a kill needs a hit that
			// arrives after damageBullet flashes have completed.
			if (contador >= damageBullet) 
			{
				gameObject.tag = "Untagged";

			if(bunkerAmarillo)
				{
					bunkerAmarillo.SetActive (false);
				}
			barraDamage.SetActive (false);

			__enemyDead = true;
			enemyDead();
    		} else 
			{
				barraDamage.SendMessage("BarraDamageBullet",contador);
			}
		}

		if (other.gameObject.tag == "GranadaNew" && !__enemyDead) 
		{
			Destroy (other.gameObject);
			enemyDead ();
			__enemyDead = true;
		} else if (other.gameObject.tag == "Bazoka" && !__enemyDead) {
			Destroy (other.gameObject);
			enemyDead ();
			__enemyDead = true;
		}
	}

	void enemyDead() 
	{   //   cuando el enemigo muere
		
		if (!explosion.isPlaying)
			explosion.Play ();


		barraDamage.SetActive(false);
		for(int i = 0; i < enemyBunker.Length; i++ )
		{
			
			enemyBunker[i].SetActive(false);
		}
		enemyAnimator.SetBool ("explosion",true);
		__enemyDead = true;
		gameObject.tag = "Finish";
		colider.enabled =false;
		colliderEnemyDead.enabled = true;
		// The animator keeps running for 3 s to play the explosion, then is disabled.
		Invoke ("pararAnimador", 3.0f);
		gameObject.layer = LayerMask.NameToLayer("Default");
		if(!hecho)
		{
			ondaExpansiva.SetActive(true);
			hecho = true;
		}
		Invoke ("CaidaArdiendo",0.3f);
		SendMessage("SumarPuntos",2);
	}

	void CaidaArdiendo()
	{
		// enemyArdiendo is indexed in step with trincheraCaida, so it must be at least as long.
		for(int i = 0; i < trincheraCaida.Length; i++)
		{
			trincheraCaida[i].SetActive(true);
			enemyArdiendo[i].SetActive(true);
		}
	}
	void pararAnimador() 
	{
		enemyAnimator.enabled = false;
	}
	
	void bunkerAmarilloTrue()
	{
		bunkerAmarillo.SetActive (true);
	}
	void bunkerAmarilloFalse()
	{
		bunkerAmarillo.SetActive (false);
	}
}
