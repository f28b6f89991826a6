/*
 * On the first player contact, sends ActivarGordito to enemyGordito and destroys this trigger
 * object 0.05 seconds later.
 */
using UnityEngine;

public class EnemyGorditoRespawn : MonoBehaviour
{
		public GameObject enemyGordito;
		private bool hecho;

		// Use this for initialization
		void Awake ()
		{
				hecho = false;
		}

		void OnTriggerEnter2D (Collider2D other)
		{
				if (other.tag == "Player" && !hecho) {
						enemyGordito.SendMessage ("ActivarGordito");
						Destroy (gameObject, 0.05f);
				}
		}
}
