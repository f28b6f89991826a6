/*
 * Fires a bullet from the bunker's position whenever the player is within rangoAtaque and a 3D
 * linecast reaches the player's own collider first, then waits a random cooldown before the next
 * shot.
 */
using UnityEngine;
using System; 

public class IAEnemyBunker2 : MonoBehaviour {

	public Transform player;

	public GameObject enemyBullet;
	private bool _disparando;
	private float tiempo;
	public float rangoAtaque = 5.0f;

	void Awake () {
		if (!player){
			player = GameObject.FindWithTag("PlayerWeapon").transform;
		}
		_disparando = false;
	}

	void Update () 
	{
		if(!PlayerPcAnimationManager._muerte)
		{


			if (Vector2.Distance (transform.position, player.position) < rangoAtaque)
			{
				tiempo += Time.deltaTime;
				comprobarPlayerView ();
			} 
			else
			{
				tiempo += Time.deltaTime;
			}
		}
		}


	void comprobarPlayerView() {
		RaycastHit hit;

		// 512 is bit 9, so inverting it makes the linecast hit every layer except layer 9.
		LayerMask _mask = 512;
		_mask = ~(int)_mask; // inverted


		if (Physics.Linecast (transform.position, player.position, out hit,(int)_mask))
		{
			Debug.DrawLine (transform.position, hit.point, Color.red);
			if (player.GetComponent<Collider> () == hit.collider)
			{
				if(!_disparando)
				{
					disparar ();
				}
			}
		}
	}

	void disparar()
	{
		_disparando = true;
		dispararBullet ();
	
	}
	void dispararBullet()
	{
		Instantiate (enemyBullet, new Vector3 (transform.position.x, transform.position.y, 0.0f), Quaternion.identity);
		int _randomTime;
		// The int upper bound is exclusive, so the cooldown is 3 to 5 s on easy and 1 to 2 s
		// otherwise.
		if(VariablesGlobales.easy)
		 	 _randomTime = UnityEngine.Random.Range(3, 6);
		else
			 _randomTime = UnityEngine.Random.Range(1, 3);
		Invoke("_disparandoFalse", _randomTime);
	}

	void _disparandoFalse()
	{
		_disparando = false;
	}
}
