/*
 * After 0.2 s, reveals three Coronel bubbles one after another, each with "habla" on while it
 * appears: 3.5 s, 3.5 s and 2.5 s with 1 s gaps. It then enables siguienteCanvas and deactivates
 * itself, about 13 s after starting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroMision2E : MonoBehaviour {
    /// <summary>
    /// Needs at least three entries. Bubbles are never hidden here, so they stack up.
    /// </summary>
    public GameObject[] bocadillo;
    public Animator coronelAnimator;
    public GameObject siguienteCanvas;

    void Awake()
    {
        Invoke("Comenzar",0.2f);
    }

    void Comenzar()
    {
        StartCoroutine(Accion());
    }

    IEnumerator Accion()
    {
        bocadillo[0].SetActive(true);
        coronelAnimator.SetBool("habla", true);

        yield return new WaitForSeconds(3.5f);

        coronelAnimator.SetBool("habla", false);

        yield return new WaitForSeconds(1f);

        coronelAnimator.SetBool("habla", true);

        bocadillo[1].SetActive(true);

        yield return new WaitForSeconds(3.5f);

        coronelAnimator.SetBool("habla", false);
        

        yield return new WaitForSeconds(1f);

        coronelAnimator.SetBool("habla", true);
        bocadillo[2].SetActive(true);

        yield return new WaitForSeconds(2.5f);
        coronelAnimator.SetBool("habla", false);
        

        yield return new WaitForSeconds(1.5f);

        siguienteCanvas.SetActive(true);
        gameObject.SetActive(false);
    }
}
