/*
 * Sets the bubble sprite for the current language, then starts a coroutine after 0.5 s. The
 * coroutine waits 1 s, swaps the background and shows the bubble. After 5 more seconds it
 * activates siguienteCanvas and deactivates its own object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IntroMision2B : MonoBehaviour {

    public GameObject sceneFade;
    public GameObject bocadillo;
    /// <summary>
    /// Index 0 is used when idioma is 0, and index 1 for any other language.
    /// </summary>
    public Sprite[] bocadilloSpriteIdioma;
    public GameObject siguienteCanvas;
    public Image fondoImagen;
    public Sprite fondoSprite;

    void Awake()
    {
        if (VariablesGlobales.idioma == 0) {
            bocadillo.GetComponent<Image>().sprite = bocadilloSpriteIdioma[0];
        } else {
            bocadillo.GetComponent<Image>().sprite = bocadilloSpriteIdioma[1];
        }
        
        Invoke("Comenzar",0.5f);
    }

    void Comenzar()
    {
        StartCoroutine(Accion());
    }

    IEnumerator Accion()
    {
        yield return new WaitForSeconds(1f);
        fondoImagen.sprite = fondoSprite;
        bocadillo.SetActive(true);

        yield return new WaitForSeconds(5f);

        siguienteCanvas.SetActive(true);
        // Enabling the next canvas before deactivating this object hands the sequence on.
        // Deactivation also stops this coroutine.
        gameObject.SetActive(false);
    }
}
