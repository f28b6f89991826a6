using UnityEngine;

/// <summary>
/// Spawns a smoke prefab at the object's position every ratio seconds, starting after 0.05 seconds.
/// On an object named "Bazoka Misil", smoke spawns only while its animator is on and not exploding.
/// </summary>
public class HumoCanion : MonoBehaviour {
	private Animator animador;
	public GameObject humoCanionPrefabs;
	
	public float ratio = 0.09f;
	
	void Awake(){
		InvokeRepeating ("InstanciarHumoCanion",0.05f, ratio);

		if (gameObject.name == "Bazoka Misil") {
			animador = GetComponent<Animator> ();
		}
	}

	void InstanciarHumoCanion () {
		if (gameObject.name == "Bazoka Misil") {
			if (animador.enabled && animador.GetBool ("explosion") == false) {
				Instantiate (humoCanionPrefabs, transform.position, Quaternion.identity); 
			}
		} else if (gameObject.name != "Bazoka Misil") {
			Instantiate (humoCanionPrefabs, transform.position, Quaternion.identity); 
		}
		// Each spawn schedules another cancel, but the first one fires about ten seconds after
		// spawning began. CancelInvoke then stops all of this behaviour's invokes, spawning
		// included.
		Invoke ("CancelarHumo", 10);
	}

	void CancelarHumo(){
		CancelInvoke ();
	}
}
