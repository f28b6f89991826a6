/*
 * Sets up a single footprint when it spawns: it picks one of two animation bools at random, plays
 * a random clip from pisadaClip and destroys itself after destroyTimeObject seconds. ColorPisada,
 * received as a message, tints the sprite from red toward white.
 */
using UnityEngine;

public class Pisada : MonoBehaviour
{

    private int pisada;

    public Animator animadorPisada;
    
    public float destroyTimeObject;

    private SpriteRenderer SPR;

    public AudioSource pisadaAudio;

    public AudioClip[] pisadaClip;
    
    void Awake()
    {
        SPR = GetComponent<SpriteRenderer>();

        // The int overload excludes the upper bound, so pisada is 1 or 2.
        pisada = Random.Range(1, 3);

        switch (pisada)
        {
            case 1:
                animadorPisada.SetBool("pisada_uno", true);

                break;
            case 2:

                animadorPisada.SetBool("pisada_dos", true);

                break;
        }

        int indice = Random.Range(0, pisadaClip.Length);

        pisadaAudio.clip = pisadaClip[indice];
        pisadaAudio.Play();

        Destroy(gameObject, destroyTimeObject);

    } //Fin void awake.

    void ColorPisada(int valor)
    {
        // A value of 1 gives full red, and each step raises green and blue by 0.2, so 6 is plain
        // white; other values keep the current colour.
        switch (valor)
        {
            case 1:
               SPR.color = new Color (1.0f,0f,0f);
                break;
            case 2:
                SPR.color = new Color (1.0f,0.2f,0.2f);
                break;
            case 3:
                SPR.color = new Color (1.0f,0.4f,0.4f);
                break;
            case 4:
                  SPR.color = new Color (1.0f,0.6f,0.6f);
                break;
            case 5:
                 SPR.color = new Color (1.0f,0.8f,0.8f);
                break;
            case 6:
                 SPR.color = new Color (1.0f,1f,1f);
                break;

        }
    }


} //Fin de Pisada.
