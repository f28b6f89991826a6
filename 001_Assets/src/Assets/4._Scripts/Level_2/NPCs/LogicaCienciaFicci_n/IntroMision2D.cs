/*
 * After 0.2 s, shows the soldier's first bubble while "habla" plays for 3 s. Two seconds later it
 * replaces that bubble with the second and swaps the background. It hands over to siguienteCanvas
 * after 3.5 + 2.5 s, about 11 s after starting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IntroMision2D : MonoBehaviour {

    /// <summary>
    /// Needs at least two entries.
    /// </summary>
    public GameObject[] bocadillo;
    public Animator soldadoAnimator;
    public GameObject siguienteCanvas;

    public Image fondo;
    public Sprite fondoSprite;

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
        soldadoAnimator.SetBool("habla", true);

        yield return new WaitForSeconds(3f);
        soldadoAnimator.SetBool("habla", false);

        yield return new WaitForSeconds(2f);

        // Unlike the Coronel scenes, the first bubble is hidden before the second one appears.
        bocadillo[0].SetActive(false);
        soldadoAnimator.SetBool("habla", true);
        fondo.sprite = fondoSprite;
        bocadillo[1].SetActive(true);

        yield return new WaitForSeconds(3.5f);
        soldadoAnimator.SetBool("habla", false);

        yield return new WaitForSeconds(2.5f);

        siguienteCanvas.SetActive(true);
        gameObject.SetActive(false);
    }
}
