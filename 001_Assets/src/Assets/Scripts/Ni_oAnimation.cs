/*
 * Every half second, starting after 0.2 s, sets the Animator bool "niño" to true or false at
 * random with even odds, but only while the object is active in the hierarchy.
 */
using UnityEngine;

public class NiñoAnimation : MonoBehaviour {

    //Propiedades 

    private Animator animador;

    void Awake () {

        animador = GetComponent<Animator>();
        InvokeRepeating("CambiarAnimacion", 0.2f,0.5f);



    }



    void CambiarAnimacion () {

        if (gameObject.activeInHierarchy) {

            int n = Random.Range(0, 2);

            switch (n) {

                case 0:

                    animador.SetBool("niño", true);

                    break;

                case 1:

                    animador.SetBool("niño", false);

                    break;

            }
        }
    }
}
