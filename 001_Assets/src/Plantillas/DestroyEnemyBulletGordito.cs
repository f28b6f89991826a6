using UnityEngine;

public class DestroyEnemyBulletGordito : MonoBehaviour
{
	//Mientras el gordito vive: la bala que le toca se anula y el gordito explota (muertoPorPlayer)
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Bullet")
		{
			other.SendMessage("AnularBullet");
			SendMessage("muertoPorPlayer");
		}
	}
}
