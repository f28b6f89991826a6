/*
 * A sleeping enemy that dies from a single bullet. The trigger destroys the bullet and starts a
 * coroutine that stops the snore, plays a random death clip and the death animation, then after
 * timeAnimation seconds disables its animator, collider and this script.
 */
using UnityEngine;
using System.Collections;

public class EnemyDurmiendo : MonoBehaviour
{
		/// <summary>
		/// Este es el tiempo que dura la animacion de murte
		/// </summary>
		public float timeAnimation;

		private Animator animador;
		private Collider2D colider;
		private bool __muerteEnemy;
		public AudioSource ronquido;
		public AudioSource muerteAudio;
		public AudioClip[] clipMuerteAudio;
		void Awake ()
		{
				animador = GetComponent<Animator> ();
				colider = GetComponent<Collider2D> ();
				
				// This check only logs a message and does not stop the script.
				if (clipMuerteAudio.Length == 0) {
						Debug.Log ("Debes Añadir los Clip de Audio Muerte en el Inspector");
				}
				__muerteEnemy = false;
		}

		void OnTriggerEnter2D (Collider2D other)
		{
				if (other.tag == "Bullet") {
						Destroy (other.gameObject);
						StartCoroutine (enemyDead ());
				}
		}
	
		IEnumerator enemyDead ()
		{
				// The flag means a second bullet arriving during the death wait is only destroyed,
				// with nothing else replayed.
				if (!__muerteEnemy) {
						gameObject.tag = "Finish";
						ronquido.loop = false;
						ronquido.Stop ();
						int opcion = Random.Range (0, clipMuerteAudio.Length);
						muerteAudio.clip = clipMuerteAudio [opcion];
						muerteAudio.Play ();
						__muerteEnemy = true;
		   
						animador.SetBool ("dead", true);
						// Only the object with this exact name is mirrored on the x axis when it
						// dies.
						if (gameObject.name == "Enemy2 Durmiendo") {
								Vector3 theScale = transform.localScale;
								theScale.x *= -1;
								transform.localScale = theScale;
						}
		
						yield return new WaitForSeconds (timeAnimation);
		
						animador.enabled = false;
						colider.enabled = false;
						GetComponent<EnemyDurmiendo> ().enabled = false;
				}
		}

		/// <summary>
		/// This overload takes the Transform that the blast wave sends with its DesplazarEnemy
		/// message, and it does nothing here.
		/// </summary>
		void DesplazarEnemy(Transform centro){}

	/// <summary>
	/// Huir este metodo no sirve para este caso Durmiente
	/// </summary>
	void Huir(){}

    void DesplazarEnemy() { }

    void PermisoGranada() { }
}
