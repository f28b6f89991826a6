/*
 * While enabled, activates one explosion object at random every rate seconds, starting at once;
 * disabling the object stops this.
 */
using UnityEngine;

public class ExplosionMenuManager : MonoBehaviour {

    public GameObject[] explosion;
    public float rate = 0.5f;

    void OnEnable () {

        InvokeRepeating("Activar", 0, rate);


    }

    void OnDisable () {

        CancelInvoke("Activar");

    }

    void Activar () {

        int n = Random.Range(0, explosion.Length);
        explosion[n].SetActive(true);



    }
}
