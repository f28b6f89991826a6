/*
 * Detaches itself from its parent on Awake, then sends BossOn to boss only once, the first time a
 * collider tagged Bullet, GranadaNew, Bazoka or Player enters its trigger.
 */
using UnityEngine;

public class RobotZoneActivation : MonoBehaviour {
    public GameObject boss;
    bool activado;

    void Awake()
    {
        activado = false;
        transform.parent = null;
    }

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Bullet" || other.tag == "GranadaNew" || other.tag=="Bazoka" || other.tag == "Player") {
            if (!activado) {
				boss.SendMessage ("BossOn");
                activado = true;
			}
		}
	}
}
