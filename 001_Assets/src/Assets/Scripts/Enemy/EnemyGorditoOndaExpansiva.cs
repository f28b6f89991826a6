/*
 * A blast-wave trigger that kills a touching player and sends a touching enemy DesplazarEnemy with
 * its transform, then enemyDead. Once it has been disabled, it ignores all contacts.
 */
using UnityEngine;

public class EnemyGorditoOndaExpansiva : MonoBehaviour
{		    
		private bool explosion;
					
		void Awake ()
		{
				explosion = false;
		}		

		void OnTriggerEnter2D (Collider2D other)
		{				
				if (!explosion) {
						if (other.tag == "Player") {							
								other.SendMessage ("muertePlayer");							
						}
					
	
						if (other.tag == "Enemy") {
								other.SendMessage ("DesplazarEnemy", transform);											
								other.SendMessage ("enemyDead");
						}
				}
		}

		void OnDisable ()
		{
				explosion = true;
		}
}
