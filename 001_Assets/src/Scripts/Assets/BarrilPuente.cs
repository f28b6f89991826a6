/*
 * A barrel on a bridge explodes once, whether hit by a bullet or told enemyDead. Both paths run
 * the same steps: colliders off, sound, Explosion sent to the "Puente Tramo 5" child, and the
 * explosion animation. The ExplosionOff coroutine then shows the shock wave, opens objeto, and
 * drops the barrel's sorting order. The hecho flag makes every later trigger a no-op.
 */
using UnityEngine;
using System.Collections;

public class BarrilPuente : MonoBehaviour {

    public GameObject objeto;

    public GameObject ondaExpansiva;

    public Collider2D colliderTrigger;

    public Collider2D colliderNoTrigger;

    private SpriteRenderer spriteRenderer;

    public AudioSource complementoExplosionRejilla;

    private GameObject puente;
    private Animator barrilAnimator;
    bool hecho;

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        // Awake needs the child "Puente Tramo 5". If it is missing, .gameObject throws here.
        puente = transform.FindChild("Puente Tramo 5").gameObject;
        barrilAnimator = GetComponent<Animator>();
        // A missing collider is only logged. The hit paths dereference both colliders, so both
        // must be assigned in the Inspector.
        if (!colliderTrigger || !colliderNoTrigger)
        {
            Debug.Log("Debes Añadir los Colliders en el Inspector");
        }
        hecho = false;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Bullet" && hecho == false)
        {
            colliderTrigger.enabled = false;
            colliderNoTrigger.enabled = false;
            GetComponent<AudioSource>().Play();
            puente.SendMessage("Explosion");
            barrilAnimator.SetBool("explosion", true);
            if (complementoExplosionRejilla)
            {
                complementoExplosionRejilla.Play();
            }
            StartCoroutine(ExplosionOff());
            hecho = true;
        }
       
    }
	
	/// <summary>
	/// The wave appears at once, objeto gets ExplosionPuerta after 0.8 seconds, and the sorting
	/// order changes 0.4 seconds later. "Tramo 4 Montania" goes to order 115 and any other name
	/// goes to order 2.
	/// </summary>
	IEnumerator ExplosionOff()
    {
        ondaExpansiva.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        if (objeto)
        {
            objeto.SendMessage("ExplosionPuerta");
        }
        yield return new WaitForSeconds(0.4f);
        if (gameObject.name == "Tramo 4 Montania")
        {
            spriteRenderer.sortingOrder = 115;
        }
        else
        {
            spriteRenderer.sortingOrder = 2;
        }
        
    }

    void enemyDead()
    {
        if (hecho == false)
        {
            colliderTrigger.enabled = false;
            colliderNoTrigger.enabled = false;
            GetComponent<AudioSource>().Play();
            puente.SendMessage("Explosion");
            barrilAnimator.SetBool("explosion", true);
            if (complementoExplosionRejilla)
            {
                complementoExplosionRejilla.Play();
            }
            StartCoroutine(ExplosionOff());
            hecho = true;
        }
    }
    /// <summary>
    /// These empty receivers let broadcasts such as DesplazarEnemy or PermisoGranada reach this
    /// barrel without SendMessage reporting that no receiver was found.
    /// </summary>
    void Huir()
    {

    }
    void DesplazarEnemy()
    {

    }
    void PermisoGranada()
    {
        
    }
}
