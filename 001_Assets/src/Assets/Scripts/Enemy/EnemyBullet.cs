/*
 * An enemy projectile that aims at the player's position on its first frame, then flies straight
 * at speed, rotated to face its heading. ChangeTarget redirects it at another transform for 0.1
 * seconds and then makes it alternate between enemy-bullet and player-bullet layer and tag. While
 * redirected, it sends enemyDead to enemies it touches instead of hurting the player.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
		public float speed = 2f;
		public Transform _player;
		Vector3 Direccion2;
		private bool disparo;
		private bool disparoSinCabeza;
		private AudioSource disparoSound;
		private float angle;
		private Transform targetWaypoint;

		private GameObject estaBala;
		private bool balaEnemy;

		void Start ()
		{
				_player = GameObject.FindWithTag ("Player").transform;
				disparoSound = GetComponent<AudioSource> ();			
				// The volume is scaled by the global effects factor VariablesGlobales.__fx.
				float vol = disparoSound.volume;
				float newVol = vol * VariablesGlobales.__fx;
				disparoSound.volume = newVol;
				estaBala = gameObject;			
		}

		void Update ()
		{
				//BUCLE QUE DA LA DIRECCION Y SENTIDO DE LA BALA DIRIGIDA AL PLAYER
				if (!disparo) {
						// This runs once, so the heading stays fixed to where the player was and
						// the bullet does not home. A player straight above, for example, gives an
						// angle of 90.
						Direccion2 = _player.position - transform.position;
						Direccion2.Normalize ();
						angle = Mathf.Atan2 (Direccion2.y, Direccion2.x) * Mathf.Rad2Deg;

						//Activo la variable Global Sonido en el inspector para cargar este audio.
						if (VariablesGlobales.sonidoDisparos) {
								disparoSound.Play ();
						}
			
						disparo = true;
				}

				// While redirected, the heading is recomputed each frame, and afterwards
				// Direccion2 keeps the last redirected heading.
				if (disparoSinCabeza) {
						Direccion2 = targetWaypoint.position - transform.position;
						Direccion2.Normalize ();
						angle = Mathf.Atan2 (Direccion2.y, Direccion2.x) * Mathf.Rad2Deg;
				}

				//CALCULOPARA ROTAR LA BALA HACIA EL PLAYER
				transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
				transform.position += Direccion2 * Time.deltaTime * speed;
		}

		void AnularBullet ()
		{
				//Desactivo el coliderCircular de la bala
				if (GetComponent<CircleCollider2D> ()) {
						GetComponent<CircleCollider2D> ().enabled = false;			
				}

				//Desactivo el renderizador de la Bala
				GetComponent<SpriteRenderer> ().enabled = false;
				
				// The object lives 0.3 seconds more with its collider and sprite turned off.
				Destroy (gameObject, 0.3f);
		}
		
		void OnTriggerEnter2D (Collider2D other)
		{
				if (other.tag == "Detector") {
						GetComponent<Renderer> ().sortingOrder = 112;
				}

				// During the 0.1-second redirect window the Player branch is skipped, so the
				// player cannot be hit then.
				if (disparoSinCabeza) {
						if (other.tag == "Enemy") {		
								other.gameObject.SendMessage ("enemyDead");
						}							
				} else if (other.tag == "Player") {
						other.SendMessage ("muertePlayer");
						AnularBullet ();
				}
		}
		
		void OnTriggerExit2D (Collider2D other)
		{
				if (other.tag == "Detector") {
						GetComponent<Renderer> ().sortingOrder = 30;
				}			
		}
		
		void ChangeTarget (Transform target)
		{
				targetWaypoint = target;
				disparoSinCabeza = true;
				Invoke ("DisparoSinCabezaFalse", 0.1f);
				// Starting at 0.2 seconds, every 0.1 seconds the bullet toggles between layer 11
				// with tag BulletEnemy and layer 19 with tag Bullet.
				InvokeRepeating ("Intermitente", .2f, .1f);
		}
		
		void Intermitente ()
		{
				balaEnemy = !balaEnemy;
				if (balaEnemy) {
						estaBala.layer = 11;
						estaBala.tag = "BulletEnemy";
				} else {
						estaBala.layer = 19;
						estaBala.tag = "Bullet";
				}
		}
	
		void DisparoSinCabezaFalse ()
		{
				disparoSinCabeza = false;
		}


}
