/*
 * Copies the Inspector value valor into the Animator's float parameter "valor" once, on wake.
 */
using UnityEngine;

public class HelicopteroHard : MonoBehaviour {

    //Propiedades 

    private Animator animador;
    public float valor;

    void Awake () {

        animador = GetComponent<Animator>();
        animador.SetFloat("valor", valor);

    }
}
