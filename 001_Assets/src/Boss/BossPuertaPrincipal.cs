/*
 * Blows a door open once. The first ExplosionPuerta call plays the door's sound, starts the
 * "explosion" animation and shows the shockwave object. It also turns off the door's own collider
 * and the barrel puzzle colliders, and sends Continuar to the extra object if one is assigned.
 */
using UnityEngine;

public class BossPuertaPrincipal : MonoBehaviour
{
    private Animator animador;
    public GameObject ondaExpansivaPP;
    private Collider2D _collider;
    public GameObject colidersBarrilPuzzle;
    public GameObject extraObject;
    bool hecho;

    void Awake ()
    {
        if (!ondaExpansivaPP)
        {
            Debug.Log("Debes de añadir el objeto en el inspector");
        }
        _collider = GetComponent<Collider2D>();
        animador = GetComponent<Animator>();
    }

    void ExplosionPuerta ()
    {
        // hecho makes every later ExplosionPuerta call do nothing.
        if (!hecho)
        {
            _ExplosionPuerta();
        }
    }
    void _ExplosionPuerta ()
    {
        hecho = true;
        GetComponent<AudioSource>().Play();
        animador.SetBool("explosion", true);
        ondaExpansivaPP.SetActive(true);
        _collider.enabled = false;
        colidersBarrilPuzzle.SetActive(false);
        if (extraObject)
        {
            extraObject.SendMessage("Continuar");
        }
    }
}
