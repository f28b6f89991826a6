/*
 * A big rock barrel explodes when a bullet hits it or when it receives enemyDead. The Explosion
 * coroutine retags it as "Finish" and turns off its colliders. After 0.3 seconds it sends
 * Explosion to each active cartel object and plays the rock sound. When the full animationTime has
 * passed, it shows the shock wave, stops the animator, tells gestorEnemysDurmiendo EnemysDead, and
 * disables this component.
 */
using UnityEngine;
using System.Collections;

public class BarrilGranRocaExplosion : MonoBehaviour {

    public GameObject[] enemys;
    public AudioSource rocaAudio;

    public float animationTime;
    Animator animador;
    public Collider2D colider1;
    GameObject colider2;
    public GameObject ondaExpansiva;
    SpriteRenderer SPR;
    public GameObject gestorEnemysDurmiendo;
    public GameObject detectorPuntero;
    public GameObject[] cartel;

    void Awake()
    {
        animador = GetComponent<Animator>();
        SPR = GetComponent<SpriteRenderer>();
        // Awake needs a child named "Collider Roca Grande". Without it, .gameObject throws.
        colider2 = transform.FindChild("Collider Roca Grande").gameObject;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Bullet")
        {
            StartCoroutine(Explosion());
        }
    }

    IEnumerator Explosion()
    {
        GetComponent<AudioSource>().Play();

        // The tag goes to detectorPuntero when one is assigned, and to this object otherwise.
        if (detectorPuntero != null)
        {
            detectorPuntero.tag = "Finish";
        }
        else
        {
            gameObject.tag = "Finish";
        }

        animador.SetBool("explosion", true);
        colider1.enabled = false;
        colider2.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < cartel.Length; i++)
        {
            if (cartel[i].activeInHierarchy == true)
            {
                cartel[i].SendMessage("Explosion");
            }
        }
        rocaAudio.Play();
        SPR.sortingOrder = 20;
        // The second wait is shortened by the first 0.3 seconds, so the wave appears animationTime
        // seconds after the explosion starts.
        yield return new WaitForSeconds(animationTime-0.3f);
        ondaExpansiva.SetActive(true);
        animador.enabled = false;
        gestorEnemysDurmiendo.SendMessage("EnemysDead");
        GetComponent<BarrilGranRocaExplosion>().enabled = false;
    }
    /// <summary>
    /// This empty receiver lets a SendMessage of this name find a handler. Unity's default
    /// SendMessage reports an error when no receiver exists.
    /// </summary>
    void Huir()
    {

    }
    void enemyDead()
    {
        StartCoroutine(Explosion());
    }
}
