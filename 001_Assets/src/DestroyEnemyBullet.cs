using UnityEngine;

public class DestroyEnemyBullet : MonoBehaviour {

	//Mientras el enemigo vive: la bala que le toca se anula y el enemigo muere
	//(IAEnemyBasic cuenta sus balas y manda enemyDeadNormal / enemyDeadSpecial)
	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Bullet") {
			other.SendMessage ("AnularBullet");
			if (!GetComponent<IAEnemyBasic> ())
				SendMessage ("enemyDead");
		}
	}
}
