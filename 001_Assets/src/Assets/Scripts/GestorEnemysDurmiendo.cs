/*
 * Swaps each enemy in enemys for the respawn object at the same index when InstanciarEnemys is
 * called, unless EnemysDead came first. The respawn objects are hidden 0.2 seconds after Awake.
 * Both arrays are read by the same index.
 */
using UnityEngine;

public class GestorEnemysDurmiendo : MonoBehaviour {
	public Transform[] enemys;
	public GameObject[] enemysRespawn;
	private bool dead;


	private void Awake(){
		dead = false;
		Invoke ("ApagarRespawn", 0.2f);
	}
	void InstanciarEnemys(){
		if (!dead) {
			for (int i = 0; i < enemys.Length; i++) {
				enemys [i].gameObject.SetActive (false);
				enemysRespawn [i].SetActive (true);
			}
		}
	}

	void ApagarRespawn(){
		for (int i = 0; i < enemysRespawn.Length; i++) {
			enemysRespawn [i].SetActive (false);
		}
	}

	void EnemysDead(){
		dead = true;
	}
}
