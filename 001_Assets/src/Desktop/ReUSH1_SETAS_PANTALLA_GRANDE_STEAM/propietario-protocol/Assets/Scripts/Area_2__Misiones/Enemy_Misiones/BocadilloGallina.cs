/*
 * Each time the object is enabled, it shows a random bubble sprite from the ES set when
 * VariablesGlobales.idioma is 0 and from the IN set otherwise, then hides itself after 4.5
 * seconds.
 */
using UnityEngine;

public class BocadilloGallina : MonoBehaviour
{
    public SpriteRenderer SPR;
    public Sprite[] bocadilloSpriteES;
    public Sprite[] bocadilloSpriteIN;

    public AudioSource bocadilloAudio;

    void OnEnable()
    {
        // The index comes from the ES length and is reused for IN, so IN needs at least as many
        // sprites.
        int i = Random.Range(0, bocadilloSpriteES.Length);

        if (VariablesGlobales.idioma == 0)
        {
            SPR.sprite = bocadilloSpriteES[i];
        }
        else
        {
            SPR.sprite = bocadilloSpriteIN[i];
        }

        // Only the second sprite, index 1, plays the sound.
        if (i == 1)
        {
            bocadilloAudio.Play();
        }

        Invoke("Apagar", 4.5f);
    }

    void Apagar ()
    {
        gameObject.SetActive(false);
    }
}
