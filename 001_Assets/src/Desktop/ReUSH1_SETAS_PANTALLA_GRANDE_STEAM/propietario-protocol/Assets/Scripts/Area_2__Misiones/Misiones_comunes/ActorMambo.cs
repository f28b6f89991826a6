/*
 * Plays scripted scenes on an actor placed at the Player's position while player control is
 * switched off through the static PlayerPcAnimationManager.controlJugador. Each scene sets
 * booleans on this object's Animator at fixed intervals and shows bubble objects, choosing the
 * first variant when VariablesGlobales.idioma is 0 and the second otherwise. At the end of a scene
 * it re-enables the Player's sprite, restores control and deactivates itself. The intro scene
 * starts from Awake. The GatoMuerto message starts a second scene that mirrors the actor and its
 * bubbles to face the gato transform.
 */
using UnityEngine;
using System.Collections;

public class ActorMambo : MonoBehaviour
{
    private GameObject player;

    public GameObject globoGato1;
    public GameObject globoGato2;
    public GameObject grito1;
    public GameObject grito2;
    public GameObject sorpresaMuerte1;
    public GameObject sorpresaMuerte2;
    public GameObject fin1;
    public GameObject fin2;

    private Animator animadorPC;

    public Transform gato;


    void Awake()
    {
        player = GameObject.FindWithTag("Player");

        // Control is switched off before anything else. The coroutine hands it back as its last
        // step before this object deactivates.
        PlayerPcAnimationManager.controlJugador = false;
        animadorPC = GetComponent<Animator>();
        player.SendMessage("ResetAxis");
        StartCoroutine(ComenzarGagsGato());
        // Only x and y are copied, so the actor's z stays as it was.
        transform.position = new Vector2(player.transform.position.x, player.transform.position.y);


    }

    /// <summary>
    /// The timeline runs 1 s idle, 1 s surprised with a bubble, 1.5 s pause, 2 s shout, then 0.5 s
    /// idle, which is 6 seconds in all.
    /// </summary>
    IEnumerator ComenzarGagsGato()
    {
        animadorPC.SetBool("idle", true);
        yield return new WaitForSeconds(1f);
        animadorPC.SetBool("idle", false);
        animadorPC.SetBool("sorprendido", true);
        if (VariablesGlobales.idioma == 0)
        {
            globoGato1.SetActive(true);
        }
        else
        {
            globoGato2.SetActive(true);
        }
        yield return new WaitForSeconds(1f);
        if (VariablesGlobales.idioma == 0)
        {
            globoGato1.SetActive(false);
        }
        else
        {
            globoGato2.SetActive(false);
        }
        yield return new WaitForSeconds(1.5f);
        animadorPC.SetBool("grito", true);
        if (VariablesGlobales.idioma == 0)
        {
            grito1.SetActive(true);
        }
        else
        {
            grito2.SetActive(true);
        }
        yield return new WaitForSeconds(2f);
        if (VariablesGlobales.idioma == 0)
        {
            grito1.SetActive(false);
        }
        else
        {
            grito2.SetActive(false);
        }
        animadorPC.SetBool("sorprendido", false);
        animadorPC.SetBool("grito", false);
        animadorPC.SetBool("idle", true);
        yield return new WaitForSeconds(0.5f);
        // This copies this component's enabled flag, which is true while the coroutine runs, so
        // the Player's sprite shows again.
        player.GetComponent<SpriteRenderer>().enabled = enabled;



        PlayerPcAnimationManager.controlJugador = true;
        // Deactivating ends the scene. Awake does not run again on reactivation, so the intro is
        // not replayed.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// StartCoroutine needs this object to be active when the message arrives.
    /// </summary>
    void GatoMuerto ()
    {
        transform.position = new Vector2(player.transform.position.x, player.transform.position.y);
        StartCoroutine(GatoMuertoOn());
        // If the cat is to the left, the current x scale is negated. Each call that finds the cat
        // on the left flips it again rather than setting a fixed direction.
        if (gato.position.x < transform.position.x)
        {
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
        }
    }

    /// <summary>
    /// The timeline runs 1 s wait, 2 s surprised, 1 s idle, 3 s talking, then 0.5 s, which is 7.5
    /// seconds in all.
    /// </summary>
    IEnumerator GatoMuertoOn ()
    {
        PlayerPcAnimationManager.controlJugador = false;

        yield return new WaitForSeconds(1f);
        animadorPC.SetBool("idle", false);
        animadorPC.SetBool("sorprendido", true);
        if (VariablesGlobales.idioma == 0)
        {
            // The bubble is mirrored by the same rule as the actor, so its text side matches the
            // actor's facing.
            if (gato.position.x < transform.position.x)
            {
                Vector3 theScale = sorpresaMuerte1.transform.localScale;
                theScale.x *= -1;
                sorpresaMuerte1.transform.localScale = theScale;
            }
            sorpresaMuerte1.SetActive(true);
        }
        else
        {
            if (gato.position.x < transform.position.x)
            {
                Vector3 theScale = sorpresaMuerte2.transform.localScale;
                theScale.x *= -1;
                sorpresaMuerte2.transform.localScale = theScale;
            }
            sorpresaMuerte2.SetActive(true);
        }
        yield return new WaitForSeconds(2f);
        animadorPC.SetBool("sorprendido", false);
        animadorPC.SetBool("idle", true);
        if (VariablesGlobales.idioma == 0)
        {
            sorpresaMuerte1.SetActive(false);
        }
        else
        {
            sorpresaMuerte2.SetActive(false);
        }
        yield return new WaitForSeconds(1f);
        animadorPC.SetBool("idle", false);
        animadorPC.SetBool("hablando", true);
        if (VariablesGlobales.idioma == 0)
        {
            if (gato.position.x < transform.position.x)
            {
                Vector3 theScale = fin1.transform.localScale;
                theScale.x *= -1;
                fin1.transform.localScale = theScale;
            }
            fin1.SetActive(true);
        }
        else
        {
            if (gato.position.x < transform.position.x)
            {
                Vector3 theScale = fin2.transform.localScale;
                theScale.x *= -1;
                fin2.transform.localScale = theScale;
            }
            fin2.SetActive(true);
        }
        yield return new WaitForSeconds(3f);
        animadorPC.SetBool("hablando", false);
        animadorPC.SetBool("idle", true);
        if (VariablesGlobales.idioma == 0)
        {
            fin1.SetActive(false);
        }
        else
        {
            fin2.SetActive(false);
        }
        yield return new WaitForSeconds(0.5f);
        player.GetComponent<SpriteRenderer>().enabled = enabled;


        PlayerPcAnimationManager.controlJugador = true;
        gameObject.SetActive(false);
    }
}
