/*
 * Ends the intro. After 0.5 s it shows the last bubble and sets the soldier's "fin" flag, fades
 * the scene out 2.5 s later, then loads siguienteEscena after another 2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroMision2F : MonoBehaviour {

    public GameObject sceneFade;
    /// <summary>
    /// Only index 0 is used.
    /// </summary>
    public GameObject[] bocadillo;
    public Animator soldadoAnimator;
    public string siguienteEscena;

    void Awake()
    {
        Invoke("Comenzar",0.5f);
    }

    void Comenzar()
    {
        StartCoroutine(Accion());
    }

    IEnumerator Accion()
    {
        bocadillo[0].SetActive(true);
        soldadoAnimator.SetBool("fin", true);

        yield return new WaitForSeconds(2.5f);

        sceneFade.SendMessage("FadeOut");

        yield return new WaitForSeconds(2f);

        SceneManager.LoadScene(siguienteEscena);
    }
}
